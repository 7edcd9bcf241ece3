/*
 * Shows a score on a label and a sprite, and pulses its own sprite's alpha between 0.5 and 1.
 */
using UnityEngine;

public class FcPart : MonoBehaviour
{
    public delegate void EventAction();

    public bool loop;
    public bool fade = true;


    public UILabel scoreLabel;
    public UI2DSprite scoreSprite;

    private UI2DSprite image_;
    private float fade_;


    public void SetScore(string _score)
    {
        if (scoreSprite != null)
        {
            // An empty score hides the sprite.
            scoreSprite.enabled = _score != string.Empty;
        }
        if (scoreLabel != null)
        {
            scoreLabel.text = _score;
        }
    }

    public void Show()
    {
    }

    public void Hide()
    {
    }

    void Update()
    {
        // Once the sprite is fully opaque and neither fading nor looping, nothing changes, so the
        // frame is skipped.
        if (!loop && !fade && fade_ == 1)
        {
            return;
        }

        if (image_ == null)
        {
            image_ = GetComponent<UI2DSprite>();
        }

        if (fade)
        {
            if (fade_ > 0)
            {
                // fade_ covers the 0 to 1 range in 0.5 seconds. Fading lowers it; otherwise it
                // rises.
                fade_ -= Time.deltaTime / 0.5f;

                if (fade_ < 0)
                {
                    fade_ = 0;
                }
            }
        }
        else
        {
            if (fade_ < 1)
            {
                fade_ += Time.deltaTime / 0.5f;

                if (fade_ > 1)
                {
                    fade_ = 1;
                }
            }

        }

        // Looping reverses direction at each end, giving a one-second cycle.
        if (loop)
        {
            if (fade_ == 0)
            {
                fade = false;
            }

            if (fade_ == 1)
            {
                fade = true;
            }
        }

        // A fade_ of 0 gives alpha 0.5, 0.5 gives 0.75, and 1 gives 1.
        image_.alpha = 0.5f + fade_ / 2;

    }
}
