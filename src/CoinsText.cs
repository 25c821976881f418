/*
 * Shows a coin reward text for about one second each time StuntCoins raises its static
 * StartTextTimer, then hides the text and clears that flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinsText : MonoBehaviour {


    public Text CoinText;

    public float TextTimer = 1f;
    public static bool StartedTextTimer = false;

	// Use this for initialization
	void Start () {

        TextTimer = 1f;
        StartedTextTimer = false;

        CoinText.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {

        if (StuntCoins.StartTextTimer)
        {
            CoinText.enabled = true;
            TextTimer -= Time.deltaTime;

            // Each Add flag is cleared once read; if several are set in one frame the last checked
            // wins, so +$500 beats +$1000, which beats +$1500.
            if (StuntCoins.Add1500Coins)
            {
                CoinText.text = "+$1500";
                StuntCoins.Add1500Coins = false;
            }

            if (StuntCoins.Add1000Coins)
            {
                CoinText.text = "+$1000";
                StuntCoins.Add1000Coins = false;
            }

            if (StuntCoins.Add500Coins)
            {
                CoinText.text = "+$500";
                StuntCoins.Add500Coins = false;
            }

        }

        // Resetting to 1 here readies the next reward.
        if (TextTimer <= 0)
        {
            StuntCoins.StartTextTimer = false;
            CoinText.enabled = false;
            TextTimer = 1f;

        }
	
	}
}
