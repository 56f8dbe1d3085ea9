/*
 * Runs the level start countdown over 4.2 seconds. It shows "3", "2", "1" and "Go!" in a UILabel,
 * restarting a scale tween for each. The go sound plays only on "3". The pause button is hidden
 * while the countdown runs. Once the time is up, the label and the timerPause overlay are hidden
 * and the pause button is shown again.
 */
using UnityEngine;

public class timer : MonoBehaviour
{
    private float total;
    private bool[] play;
    private level lvl;
    private GameObject timerPause;

    void Start()
    {
        total = 4.2f;
        // Each flag allows one step and arms the next one. A step therefore shows only if the one
        // before it ran, and none of them shows twice.
        play = new bool[5] { true, false, false, false, false };
        timerPause = GameObject.Find("timerPause");
        timerPause.renderer.enabled = true;
        lvl = GameObject.Find("scripts").GetComponent<level>();
    }

    void Update()
    {
        // Pressing Escape stops the sfx source, and that frame the countdown is not advanced.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            lvl.sfx.audio.Stop();
        }
        else if (total > 0)
        {
            total -= Time.deltaTime;
            // The pause button and its collider are switched off on every countdown frame, not
            // just once.
            UISprite gamePauseButton = lvl.buttonPause.GetComponent<UISprite>();
            bool enablePauseButton = false;
            lvl.buttonPause.collider.enabled = enablePauseButton;
            gamePauseButton.enabled = enablePauseButton;
            
            // The first 0.2 seconds show nothing. "3" appears once total reaches 4, and each later
            // number appears one second after the previous one.
            if (total > 3f && total <= 4f)
            {
                if (play[0] == true)
                {
                    lvl.sfx.audio.PlayOneShot(lvl.clip.go[Random.Range(0, lvl.clip.go.Length)]);
                    GetComponent<UILabel>().text = "3";
                    GetComponent<UILabel>().enabled = true;
                    GetComponent<TweenScale>().ResetToBeginning();
                    GetComponent<TweenScale>().PlayForward();
                    play[0] = false;
                    play[1] = true;
                }
            }
            else if (total > 2f && total <= 3f)
            {
                if (play[1] == true)
                {
                    GetComponent<UILabel>().text = "2";
                    GetComponent<UILabel>().enabled = true;
                    GetComponent<TweenScale>().ResetToBeginning();
                    GetComponent<TweenScale>().PlayForward();
                    play[1] = false;
                    play[2] = true;
                }
            }
            else if (total > 1f && total <= 2f)
            {
                if (play[2] == true)
                {
                    GetComponent<UILabel>().text = "1";
                    GetComponent<UILabel>().enabled = true;
                    GetComponent<TweenScale>().ResetToBeginning();
                    GetComponent<TweenScale>().PlayForward();
                    play[2] = false;
                    play[3] = true;
                }
            }
            else if (total > 0f && total <= 1f)
            {
                if (play[3] == true)
                {
                    GetComponent<UILabel>().text = "Go!";
                    GetComponent<UILabel>().enabled = true;
                    GetComponent<TweenScale>().ResetToBeginning();
                    GetComponent<TweenScale>().PlayForward();
                    play[3] = false;
                }
            }
        }
        else
        {
            // This branch runs on every frame after the countdown, so the label and overlay stay
            // hidden and the pause button stays enabled.
            Renderer iTimerPause = timerPause.renderer;
            bool enable = false;
            GetComponent<UILabel>().enabled = enable;
            iTimerPause.enabled = enable;
            UISprite gamePauseButton = lvl.buttonPause.GetComponent<UISprite>();
            enable = true;
            lvl.buttonPause.collider.enabled = enable;
            gamePauseButton.enabled = enable;
        }
    }
}
