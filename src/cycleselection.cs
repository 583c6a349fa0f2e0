/*
 * Drives a vehicle selection screen. The arrow buttons step a shared static index through Arr, and
 * Update and OnGUI restyle the panel every frame for that index. Buy and play then act on the
 * selected entry. Entries 1 to 3 stay locked until their PlayerPrefs flag car1, car2 or car3 is 1,
 * and buying one deducts its price from the saved counter total. Play stores the chosen object's
 * name and loads scene 3, while Back or Escape loads scene 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class cycleselection : MonoBehaviour
{
    public GameObject LeftButton;

    public GameObject RightButton;

    public GameObject playButton;

    public GameObject BuyButton;

    public GameObject LockTexture;

    public GameObject[] Arr;

    public static GameObject[] LevelSelection;

    private AudioClip clicksound;

    /// <summary>
    /// Static, so the index outlives this instance; Start resets it to 0 each time the screen
    /// opens.
    /// </summary>
    public static int count = 0;

    public Text Totalcoin;

    public Text price;

    public GameObject Bg;

    public GameObject t1;
    public GameObject t2;
    public GameObject t3;
    public GameObject t4;

    private bool Istrue = true;

    private void Start()
    {
        LockTexture.SetActive(false);
        clicksound = Resources.Load("click") as AudioClip;
        count = 0;
        // Ads run only when the saved Removeads flag is 0, which is also what GetInt returns when
        // the key was never set; the banner is hidden before being shown again.
        if (PlayerPrefs.GetInt("Removeads") == 0)
        {
            AdsManager.Instance.hideBanner();
            AdsManager.Instance.showBanner();
            AdsManager.Instance.ShowInterstitail();
        }
    }

    private void Update()
    {
        // Redrawn every frame from the saved counter, so a purchase shows up on the next frame
        // without extra code.
        Totalcoin.text = "Score :"+PlayerPrefs.GetInt("counter").ToString();
        // Index 0 is always unlocked: no price, no lock, play visible, and the left arrow hidden
        // because there is nothing before it.
        if (count == 0)
        {
            Bg.SetActive(false);
            price.text = string.Empty;
            LeftButton.SetActive(false);
            BuyButton.SetActive(false);
            LockTexture.SetActive(false);
            playButton.SetActive(true);
            t1.SetActive(true);
            t2.SetActive(false);
            t3.SetActive(false);
            t4.SetActive(false);
        }
        else if (count == 3)
        {
            RightButton.SetActive(false);
        }
        // Only the selected entry is switched on here; the arrow methods switch the others off.
        Arr[count].SetActive(true);
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            Back();
        }
    }

    private void OnGUI()
    {
        // Each of indices 1 to 3 shows its own t label and, from its car flag, either the lock,
        // backdrop, price and buy button, or the play button.
        if (count == 1)
        {
            t1.SetActive(false);
            t2.SetActive(true);
            t3.SetActive(false);
            t4.SetActive(false);
            if (PlayerPrefs.GetInt("car1") == 0)
            {
                LockTexture.SetActive(true);
                Bg.SetActive(true);
                price.text = "1000";
                BuyButton.SetActive(true);
                playButton.SetActive(false);
            }
            else if (PlayerPrefs.GetInt("car1") == 1)
            {
                LockTexture.SetActive(false);
                Bg.SetActive(false);
                price.text = string.Empty;
                BuyButton.SetActive(false);
                playButton.SetActive(true);
            }
        }
        if (count == 2)
        {

            t1.SetActive(false);
            t2.SetActive(false);
            t3.SetActive(true);
            t4.SetActive(false);
            if (PlayerPrefs.GetInt("car2") == 0)
            {
                LockTexture.SetActive(true);
                Bg.SetActive(true);
                price.text = "3000$";
                BuyButton.SetActive(true);
                playButton.SetActive(false);
            }
            else if (PlayerPrefs.GetInt("car2") == 1)
            {
                LockTexture.SetActive(false);
                Bg.SetActive(false);
                price.text = string.Empty;
                BuyButton.SetActive(false);
                playButton.SetActive(true);
                print("Car2");
            }
        }
        if (count == 3)
        {
            t1.SetActive(false);
            t2.SetActive(false);
            t3.SetActive(false);
            t4.SetActive(true);
            if (PlayerPrefs.GetInt("car3") == 0)
            {
                LockTexture.SetActive(true);
                Bg.SetActive(true);
                price.text = " 4000$";
                BuyButton.SetActive(true);
                playButton.SetActive(false);
            }
            else if (PlayerPrefs.GetInt("car3") == 1)
            {
                LockTexture.SetActive(false);
                Bg.SetActive(false);
                price.text = string.Empty;
                BuyButton.SetActive(false);
                playButton.SetActive(true);
            }
        }
    }

    public void RightArrow()
    {
        // Stops at the last entry; e.g. with four entries, count 3 equals Arr.Length - 1 and the
        // press does nothing.
        if (count != Arr.Length - 1)
        {
            if (count < 4)
            {
                count++;
            }
            LeftButton.SetActive(true);
            for (int i = 0; i < Arr.Length; i++)
            {
                if (i != count)
                {
                    Arr[i].SetActive(false);
                }
            }
        }
    }

    public void LeftArrow()
    {
        if (count != 0)
        {
            if (count > 0)
            {
                count--;
            }
            RightButton.SetActive(true);
            for (int i = 0; i < Arr.Length; i++)
            {
                if (i != count)
                {
                    Arr[i].SetActive(false);
                }
            }
        }
    }

    public void play()
    {
		// A play request for a locked entry is ignored; e.g. count 2 with car2 still 0 does
		// nothing.
		if (count == 0)
		{
            playClick();
		}
		else if (count == 1 && PlayerPrefs.GetInt("car1") == 1)
		{
			playClick();
		}
		else if (count == 2 && PlayerPrefs.GetInt("car2") == 1)
		{
            playClick();
		}
		else if (count == 3 && PlayerPrefs.GetInt("car3") == 1)
		{
            playClick();
		}
	}

    private void playClick()
    {
        // The selected object's name is what the next scene receives, and it is saved before the
        // load.
        PlayerPrefs.SetString("Playercar", Arr[count].name);
        PlayerPrefs.Save();
        Application.LoadLevel(3);
    }

    public void Back()
    {
		Application.LoadLevel(0);
	}

    public void Buy()
    {
		// A purchase succeeds only if counter covers the price: e.g. counter 3500 at count 2
		// becomes 500 and car2 becomes 1, while with 2500 nothing changes.
		if (count == 1)
		{
			if (PlayerPrefs.GetInt ("counter") >= 1000)
			{
				PlayerPrefs.SetInt ("counter", PlayerPrefs.GetInt ("counter") - 1000);
				PlayerPrefs.SetInt ("car1", 1);
				PlayerPrefs.Save ();
			}
		}
		else if (count == 2)
		{
			if (PlayerPrefs.GetInt ("counter") >= 3000)
			{
				PlayerPrefs.SetInt ("counter", PlayerPrefs.GetInt ("counter") - 3000);
				PlayerPrefs.SetInt ("car2", 1);
				PlayerPrefs.Save ();
			}
		}
		else if (count == 3 && PlayerPrefs.GetInt ("counter") >= 4000)
		{
			PlayerPrefs.SetInt ("counter", PlayerPrefs.GetInt ("counter") - 4000);
			PlayerPrefs.SetInt ("car3", 1);
			PlayerPrefs.Save ();
		}
	}
}
