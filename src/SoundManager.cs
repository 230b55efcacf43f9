/*
 * Holds one AudioSource for each music track and sound effect, and plays or stops them on request
 * through the staticscript singleton. On Start it plays menu music when a MenuManager singleton
 * exists, otherwise in-game music when a GameManager singleton exists, and nothing when neither is
 * set. Those singletons must already be assigned when this Start runs.
 */
using UnityEngine;
public class SoundManager : MonoBehaviour
{

    public AudioSource audio_menu;
    public AudioSource audio_btn;
    public AudioSource audio_levelSelection;
    public AudioSource audio_carSelection;
    public AudioSource audio_levelFail;
    public AudioSource audio_levelWin;
    public AudioSource audio_inGame;
    public AudioSource audio_nextCarClick;
    public AudioSource audio_pregameFail;
    
    #region SINGLETON PATTERN
    public static SoundManager staticscript;
    #endregion SINGLETON PATTERN
    void OnEnable ()
    {
        if (staticscript == null)
        {
            staticscript = this;
        }
    }

    void OnDisable()
    {
        if(staticscript!=null)
        {
            staticscript = null;
        }
    }

    void Start()
    {
        if (MenuManager.staticscript != null)
        {
            MenuMusic();
        }
        else if (GameManager.staticscript != null)
        {
            InGameMusic();
        }        
    }

    public void MenuMusic()
    {
        audio_menu.Play();
    }

    public void InGameMusic()
    {
        audio_inGame.Play();
    }
    
    public void Ambience()
    {
        
    }

    public void ButtonSound()
    {
        // AudioSource.Play restarts a clip that is already playing, so quick repeated clicks cut
        // the earlier sound short.
        audio_btn.Play();
    }

    public void LevelSelectionPage()
    {
        audio_levelSelection.Play();
    }

    public void CarSelectionPage()
    {
        audio_carSelection.Play();
    }

    public void LevelWin()
    {
        audio_levelWin.Play();
    }

    public void LevelFail()
    {
        audio_levelFail.Play();
    }

    public void NextCarClick()
    {
        audio_nextCarClick.Play();
    }

    public void PreGameFailSound()
    {
        audio_pregameFail.Play();
    }

    public void StopIngameSound()
    {
        // Stop rewinds the source, so a later InGameMusic call starts the track from its
        // beginning.
        audio_inGame.Stop();
    }
}
