/*
 * Settings popup: each button handler flips a flag on FcData or opens another window or link, and
 * logs an analytics event under the "settings" category. Update reads FcData every frame to redraw
 * the sound label and the sound and tips sprites. Because of that, the visuals follow the flags no
 * matter which code changed them. OpenWindow and CloseWondow show and hide the popup by toggling
 * its GameObject.
 */
using System.Collections.Generic;
using UnityEngine;

public class FcPopUp : MonoBehaviour
{
    public UILabel labelButtonSound;
    public UI2DSprite ButtonSoundSprite;
    public UI2DSprite ButtonTipsSprite;
    public Sprite EnableSoundSprite;
    public Sprite DisableSoundSprite;
    public FcWindowBase windowInfo;
    public FcWindowBase windowPromo;

	public void OnButtonSound()
	{
		// The flag is flipped first, so the logged value and the Mute call both describe the new
		// state.
		FcData.soundEnable = !FcData.soundEnable;
		if (!FcData.soundEnable)
		{
			FlurryWrapperController.Instance.logEvent("settings", new Dictionary<string, string>
			{
				{
					"sound",
					"off"
				}
			});
			SoundManager.Mute(true);
		}
		else
		{
			FlurryWrapperController.Instance.logEvent("settings", new Dictionary<string, string>
			{
				{
					"sound",
					"on"
				}
			});
			SoundManager.Mute(false);
		}
	}

	public void OnButtonTips()
	{
		FlurryWrapperController.Instance.logEvent("settings", new Dictionary<string, string>
		{
			{
				"tap",
				"help"
			}
		});
		// The help tap is logged the same way whether tips are being turned on or off.
		if (FcData.EnableTips)
		{
			FcData.EnableTips = false;
		}
		else
		{
			FcData.EnableTips = true;
		}
	}

	public void CloseWindowFlurry()
	{
		FlurryWrapperController.Instance.logEvent("settings", new Dictionary<string, string>
		{
			{
				"tap",
				"exit"
			}
		});
	}

	public void AboutGame()
	{
        windowInfo.Show();
		FlurryWrapperController.Instance.logEvent("settings", new Dictionary<string, string>
		{
			{
				"tap",
				"info"
			}
		});
		// Hides this popup after showing the info window, so only one of them stays visible;
		// Promocode does the same with the promo window.
		CloseWondow();
	}

	public void WrigthtLetter()
	{
		FcData.SendEmail("Простое письмо");
		FlurryWrapperController.Instance.logEvent("settings", new Dictionary<string, string>
		{
			{
				"mail",
				"click"
			}
		});
	}

	public void Promocode()
	{
        windowPromo.Show();
		CloseWondow();
	}

	public void RateApp()
	{
		Application.OpenURL(gConstants.AppURL);
	}

	public void GotoFacebook()
	{
		Application.OpenURL("https://social.example/studiogames");
		FlurryWrapperController.Instance.logEvent("settings", new Dictionary<string, string>
		{
			{
				"tap",
				"fb"
			}
		});
	}

	public void GotoVk()
	{
		Application.OpenURL("http://vk.example/studio");
		FlurryWrapperController.Instance.logEvent("settings", new Dictionary<string, string>
		{
			{
				"tap",
				"vk"
			}
		});
	}

	public void OpenWindow()
	{
		gameObject.SetActive(true);
	}

	/// <summary>
	/// Deactivating the GameObject also stops Update, so the sprites are not refreshed while the
	/// popup is hidden.
	/// </summary>
	public void CloseWondow()
	{
		gameObject.SetActive(false);
	}

	private void Update()
	{
		// This null check guards only the sound widgets; ButtonTipsSprite is always written below,
		// so it must be assigned.
		if (labelButtonSound != null)
		{
			labelButtonSound.text = ((!FcData.soundEnable) ? Localization.Get("off") : Localization.Get("on"));
			ButtonSoundSprite.sprite2D = ((!FcData.soundEnable) ? DisableSoundSprite : EnableSoundSprite);
		}
		// The tips button reuses the sound enable and disable sprites to show its own state.
		ButtonTipsSprite.sprite2D = ((!FcData.EnableTips) ? DisableSoundSprite : EnableSoundSprite);
	}
}
