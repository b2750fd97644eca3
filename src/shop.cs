/*
 * Shows a carousel of five products, indexed 0 to 4: indices 0 to 3 are guns with shot counts and
 * coin costs, and 4 is the no-ads item. Ownership is stored as gun_N set to 1, the choice as
 * selectedgun, and the balance as coins, the same total GameManager.setHighscore adds to. Coin
 * unlocks go through unlockgun and unlockcheck. Paid items go to Purchaser.BuyNonConsumable, which
 * reports back through purchaseresponse. After each change, activateproduct redraws the current
 * product.
 */
using UnityEngine;
using UnityEngine.UI;
public class shop : MonoBehaviour
{
    public Transform[] products;
    int productid;
    public Text guncost, coinT;
    public Transform shots, noads;
    public GameObject lockg, buybtn,selectbtn,coincostbtn;
    public GameObject selected;
    public GameObject notify;
    public Text notifytext;
    Purchaser purchase;
    
    void Start()
    {
        productid = 0;
        // Gun 0 is owned from the first launch.
        if (!(ZPlayerPrefs.HasKey("gun_0")))
        {
            ZPlayerPrefs.SetInt("gun_0", 1);
        }
        activateproduct(productid);
        coinT.text = ZPlayerPrefs.GetInt("coins").ToString();
     purchase = FindObjectOfType<Purchaser>();
    }

    
    void Update()
    {
        
    }
    /// <summary>
    /// Every panel is first put in its default state, and the product's branch below then overrides
    /// it.
    /// </summary>
    void activateproduct(int pid)
    {
        shots.gameObject.SetActive(true);
        noads.gameObject.SetActive(false);
        guncost.transform.parent.gameObject.SetActive(true);
        coincostbtn.SetActive(true);
        selected.SetActive(false);
        buybtn.SetActive(true);

        foreach (Transform i in products)
        {
            i.gameObject.SetActive(false);
        }
        products[pid].gameObject.SetActive(true);
        switch (productid)
        {
            case 0:
                showshots(4, 20);
                break;
            case 1:
                showshots(5, 30);
                break;
            case 2:
                showshots(6, 50);
                break;
            case 3:
                showshots(7, 80);
                break;
            // The no-ads item hides the shot icons, the cost and the select button, but the buy
            // button stays visible from the reset above.
            case 4:
                {
                    shots.gameObject.SetActive(false);
                    noads.gameObject.SetActive(true);
                    guncost.transform.parent.gameObject.SetActive(false);
                    selectbtn.SetActive(false);
                    
                    break;
                }
        }
    }
    public void showshots(int num,int cost)
    {
        // x counts from 1 and only x below num stays active, so num 4 shows the first three shot
        // icons and num 7 shows six.
        int x = 0; //no of rounds
        foreach (Transform i in shots)
        {
            x++;
            if (x < num)
            {
                i.gameObject.SetActive(true);
            }
            else
            {
                i.gameObject.SetActive(false);
            }
        }
        guncost.text = cost.ToString();
        string gname = "gun_" + productid;
            Debug.Log("product id" + gname);
        // Only gun 0 passes 4, and it hides the coin-cost button because it is already owned.
        if (num == 4)
        {
            coincostbtn.SetActive(false);
        }
        else
        {
            coincostbtn.SetActive(true);
        }
        if ((ZPlayerPrefs.HasKey(gname)) && (ZPlayerPrefs.GetInt(gname)) == 1)
        {
            lockg.gameObject.SetActive(false);
            buybtn.SetActive(false);
            selectbtn.SetActive(true);
            guncost.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            lockg.gameObject.SetActive(true);
            buybtn.SetActive(true);
            selectbtn.SetActive(false);
            guncost.transform.parent.gameObject.SetActive(true);
        }
        // The selected mark is only turned on here; activateproduct already turned it off for
        // every other product.
        if(ZPlayerPrefs.GetInt("selectedgun") == productid)
        {
            selected.SetActive(true);
        }
    }
    public void next()
    {
        productid++;
        // next and prev wrap around 0 to 4.
        if (productid > 4)
        {
            productid = 0;
        }
        activateproduct(productid);
    }
    public void prev()
    {
        productid--;
        
        if (productid < 0)
        {
            productid = 4;
        }
        activateproduct(productid);
    }

    public void selectgun()
    {
        ZPlayerPrefs.SetInt("selectedgun", productid);
        selected.SetActive(true);
    }
    public void unlockgun()
    {
        // Product 4 has no case, so it cannot be unlocked with coins.
        switch (productid)
        {
            case 0: unlockcheck(20); break;
            case 1:  unlockcheck(30); break;
            case 2: unlockcheck(50); break;
            case 3: unlockcheck(80); break;
        }

        coinT.text = ZPlayerPrefs.GetInt("coins").ToString();
        activateproduct(productid);
    }
    void unlockcheck(int coin)
    {
        int a = ZPlayerPrefs.GetInt("coins");
        // For example, 100 coins and a cost of 30 unlocks gun_1 and stores 70 coins.
        if (a >= coin)
        {
            notify.SetActive(true);
            string gname = "gun_" + productid;
            ZPlayerPrefs.SetInt(gname, 1);
            notifytext.text = "gun unlocked successfully";
            int after = a - coin;
            ZPlayerPrefs.SetInt("coins", after);
        }
        else
        {
            notify.SetActive(true);
            notifytext.text = "Not enough coins";
            Debug.Log("not enough coins");
        }
    }
    
    public void buyitem()
    {
        // The result comes back through purchaseresponse, where code 1 means success.
        purchase.BuyNonConsumable(productid);
    }
    public void purchaseresponse(int code)
    {
        notify.SetActive(true);
        if (code == 1)
        {
            notifytext.text = "purchase successful !";
        }else
        notifytext.text = "there was a problem, try again";

        activateproduct(productid);
    }
}
