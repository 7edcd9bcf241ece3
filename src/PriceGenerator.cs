/*
 * Shows a store price as digits followed by a fixed suffix. Start reads the localized price string
 * from Unibiller, and while that string is null it polls once per frame. GeneratePrice then keeps
 * only the digit characters before the first comma, so "1 299,00" becomes "1299". Update writes
 * the label once Unibiller's item list exists.
 */
using UnityEngine;
using System.Collections;

public class PriceGenerator : MonoBehaviour {

    public int NumberPurchase;
    public string Purchasename;

    string Price = string.Empty;
    string NewPriceString = string.Empty;


    void Start()
    {
        Price = Unibiller.GetPurchasableItemById(Purchasename).localizedPriceString;
        StartCoroutine(CheckPrice());
    }
  
    IEnumerator CheckPrice()
    {
        while(Price == null)
        {
            Price = Unibiller.GetPurchasableItemById(Purchasename).localizedPriceString;
            yield return new WaitForEndOfFrame();
        }
        GeneratePrice();
        yield break;
    }    

    void GeneratePrice()
    {
        if(Price != null)
        {
            int result = 0;

            for (int i = 0; i < Price.Length; i++)
            {
                if (Price[i] == ',')
                {
                    return;                    
                }
                if(int.TryParse(Price[i].ToString(), out result))
                {
                    // NewPriceString is appended to, so a correct result depends on GeneratePrice
                    // running only once.
                    NewPriceString += result.ToString();
                }
                
            }
        }
        
        
    }
    

    void Update()
    {
        if(Unibiller.AllPurchasableItems != null)
        { 
            GetComponent<UILabel>().text = string.Format("{0}р.", NewPriceString);
        }
    }
}
