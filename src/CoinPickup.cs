/*
 * Shows or hides a coin by switching its GameObject and its 2D collider on or off together.
 */
using UnityEngine;

public class CoinPickup : MonoBehaviour {

    public CoinType type; 

    public void toggleCoin(bool state)
    {
        if (state)
        {
            this.gameObject.SetActive(true);
            this.GetComponent<Collider2D>().enabled = true;
        }
        else
        {
            this.gameObject.SetActive(false);
            this.GetComponent<Collider2D>().enabled = false;
        }
    }


}
