/*
 * Menu button handlers that each change scene or quit the application. Some load the scenes named
 * mainlevel, MainMenu, Tentang, HowToPlay and HighScore, and the back, quit-cancel and OK buttons
 * load build index 0.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class GameSceneManager: MonoBehaviour
{
    public string startLevel;
    
    bool udahHS = false;

    //LANDING PAGE


    public void MulaiMain()
    {
        SceneManager.LoadScene("mainlevel");
    }

    public void MenuUtama()
    {
        SceneManager.LoadScene("MainMenu");
    }

    public void Tentang()
    {
        SceneManager.LoadScene("Tentang");
    }
    public void HowToPlay()
    {
        SceneManager.LoadScene("HowToPlay");
    }

    //HIGH SCORE
    public void NilaiTertinggi()
    {
        SceneManager.LoadScene("HighScore");
    }

    //quit
    public void Quityes()
    {
   
        Application.Quit();

    }

    //quitno
    public void Quitno()
    {

        // Index 0 is the first scene in the build settings, not a name, so reordering the scenes
        // changes where these buttons lead.
        SceneManager.LoadScene(0);

    }


    //for howtoplay & tentang
    public void Kembali()
    {
        SceneManager.LoadScene(0);
    }

    public void Quit()
    {
          Application.Quit();
        
    }

    //WININGSCENE
    public void OK()
    {
        if (udahHS == false)
        {
           udahHS = true;
            
        }
        
        SceneManager.LoadScene(0);
    }
}
