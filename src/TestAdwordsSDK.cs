/*
 * Two buttons send AdWords reports. The second also reads SKU details JSON, and if it lists
 * gold_0, it reports that price and currency to AdWords and Adjust.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;

public class TestAdwordsSDK : MonoBehaviour {


    Button button1;
    Button button2;
    void Start () {
        button1 = GameObject.Find("Canvas/Button").GetComponent<Button>();
        button2 = GameObject.Find("Canvas/Button2").GetComponent<Button>();
        button1.onClick.AddListener(click1);
        button2.onClick.AddListener(click2);
    }

    void click1() 
    {
        AdwardsSdkUtil.report(AdwardsSdkUtil.ADWORDS_LABEL_LOGIN);
    }

    void click2() 
    {
        AdwardsSdkUtil.reportPerchase(AdwardsSdkUtil.ADWORDS_LABEL_PERCHASE, "1", "CNY");

        //模拟，gold_0 的支付事件
		string skuId = "gold_0";
		// Expects a JSON object keyed by SKU id, each entry holding priceCurrencyCode and
		// priceAmountMicros.
		string skuDetails = LMChatController.Instance.getSkuDetails ();
		JsonData jd = JsonMapper.ToObject (skuDetails);
		if (jd.Keys.Contains (skuId)) {
			string code = jd[skuId]["priceCurrencyCode"].ToString();
			// Micros become units, for example 990000 / 1000000.0 gives 0.99. int.Parse throws on
			// values beyond the int range.
			float price = int.Parse(jd[skuId]["priceAmountMicros"].ToString()) / 1000000.0f;
			Debug.Log("code:" + code + " " + price);
			AdwardsSdkUtil.reportPerchase(skuId, "" + price, code);
			//上报Adjust事件
			AdjustSdkUtil.tracePayEvent("", price, code);
		}
    }
}
