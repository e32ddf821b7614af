/*
 * Holds public Text references for a coin offer's title, description and price.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyCoins : MonoBehaviour {
	public Text title;
	public Text description;
	public Text price;

	private Button btn;
	private ButtonSound btn_sound;

	void Awake () {

	}
	void Start () {
	}

	public void Buy(){ 

	}
}
