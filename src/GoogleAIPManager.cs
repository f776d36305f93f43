/*
 * Drives Google Play in-app purchases through the Prime31 GoogleIAB plugin from a persistent
 * singleton. SendPayMsg stores the requested product, name, transaction id and price, then queries
 * the inventory. The inventory callback consumes every purchase still reported as owned, and buys
 * the stored product either at once when nothing is owned or after each consume succeeds. A
 * successful purchase goes to AllSDKManager with the stored name and price, while separate
 * coroutines post purchase data to the pay web address.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Prime31;
using SingleInstance;

/// <summary>
/// 登入GooglePlayStore
/// 
/// GooglePlayStore充值
/// </summary>
public class GoogleAIPManager : MonoSingleInstanceDontDestroy<GoogleAIPManager>
{

    #region ****<字段>*****************************************************
    /** GooglePlayStore中Key */
    private string licensekey = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
    /** 充值产品 */
    string[] skus = { "zgge_pay01",  "zgge_pay02",  "zgge_pay03", "zgge_pay04",  "zgge_pay05",  "zgge_pay06", "zgge_pay07",  "zgge_pay08",  "zgge_pay09", "zgge_pay10",  "zgge_pay11", "zgge_pay12",  "zgge_pay13", "zgge_pay14",  "zgge_pay15", "zgge_pay16",  "zgge_pay17",  "zgge_pay18", "zgge_pay19" };
    /// <summary>
    /// Product ids passed to queryInventory; the purchase itself uses whatever id SendPayMsg
    /// stored.
    /// </summary>
    string[] skusgps ={ "sku_001",  "sku_002",  "sku_003", "sku_004",  "sku_005",  "sku_006", "sku_007",  "sku_008",  "sku_009", "sku_010",  "sku_011", "sku_012",  "sku_013", "sku_014",  "sku_015", "sku_016",  "sku_017",  "sku_018", "sku_019" };
    /// <summary>
    /// Pending-purchase state written by SendPayMsg and read later by the store callbacks and
    /// upload coroutines, so only the latest request's values are used.
    /// </summary>
    string _prodectId = string.Empty;
    string _prodectName = string.Empty;
    string _tid = string.Empty;
    double _price;
    /// <summary>
    /// True once Init has run; keeps SendPayMsg from subscribing the handlers a second time.
    /// </summary>
    bool b_Init;
    WWW m_www;
    WWWForm m_form;
    #endregion

    protected override void Awake()
    {
        
        // Init connects to the store and subscribes the callbacks; on a false result the whole
        // GameObject is destroyed.
        b_Init = Init();
        if (!b_Init)
        {
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// ****<方法>****安卓平台登入GooglePlayStore*************************
    /// </summary>
    /// <returns></returns>
    public bool Init()
    {
        GoogleIAB.init(licensekey);
            GoogleIAB.queryInventory(skusgps);
        // Listen for events to see what happened.
        GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
        GoogleIABManager.consumePurchaseSucceededEvent += consumeSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent += consumeFailedEvent;
        GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
        GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        // Keeps the manager alive across scene loads so the store callbacks still have a target.
        DontDestroyOnLoad(this);
        return true;
    }
    /// <summary>
    /// 断开连接
    /// </summary>
    public void Destroy()
    {
        // Detaches exactly the handlers Init attached, so the static plugin events stop referring
        // to this object.
        GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
        GoogleIABManager.consumePurchaseSucceededEvent -= consumeSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent -= consumeFailedEvent;
        GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
        GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
    }

    /// <summary>
    /// ****<方法>****安卓平台GooglePlayStore充值*************************
    /// </summary>
    /// <param name="productId">充值产品Id</param>
    /// <param name="productName">充值产品名称</param>
    /// <param name="tid">交易Id</param>
    /// <param name="price">价格</param>
    public void SendPayMsg(string productId, string productName, string tid, double price)
    {
       
        if (!b_Init)
        {
            b_Init = Init();
        }
        // The query result, not this method, starts the purchase; its callback reads the fields
        // below, which are set after this call returns.
        GoogleIAB.queryInventory(skusgps);
        _prodectId = productId;
        _prodectName = productName;
        _tid = tid;
        _price = price;

       
    }

    public void SendPaySucceededToHttp(string json)
    {

        StartCoroutine(SendBuyToHttpJson(json));
    }

    /// <summary>
    /// GooglePlayStore查询结果
    /// </summary>
    /// <param name="purlist"></param>
    /// <param name="skulist"></param>
    void queryInventorySucceededEvent(List<GooglePurchase> purlist, List<GoogleSkuInfo> skulist)
    {
        Debug.LogError("google store queryInventory succeed: purlist: " + purlist.Count + " skulist: " + skulist.Count);
        Utils.logObject("purlist:" + purlist);

        // Collects the product id of every owned purchase, e.g. two owned purchases give a
        // two-element array, and consumes them all.
        string[] skus = new string[purlist.Count];
        for (int i = 0; i < purlist.Count; i++)
        {
            skus[i] = purlist[i].productId;
        }
        GoogleIAB.consumeProducts(skus);
       

        // With nothing to consume the stored product is bought immediately; otherwise buying waits
        // for consumeSucceededEvent, which runs once per consumed item, so two owned items lead to
        // two purchase calls.
        if (purlist.Count <= 0)
        {
            GoogleIAB.purchaseProduct(_prodectId);
        }
        Debug.LogError("Send Googleplaystore pay: " + _prodectId + "," + _prodectName + "," + _tid + "," + _price);
    }

    /// <summary>
    /// GooglePlayStore充值完成
    /// </summary>
    /// <param name="purchase">产品名称</param>
    void purchaseSucceededEvent(GooglePurchase purchase)
    {
        // Reports the store's order and product ids together with the name and price stored by
        // SendPayMsg.
        AllSDKManager.instance.SendPayExperience(purchase.orderId, purchase.productId, _prodectName, _price, 1);
    }

    /// <summary>
    /// GooglePlayStore充值失败
    /// </summary>
    /// <param name="error">错误类型</param>
    /// <param name="response">Error解释</param>
    void purchaseFailedEvent(string error, int response)
    {
        Debug.LogError("google store purchase error: " + error + "," + response);
    }

    /// <summary>
    /// GooglePlayStore消耗成功
    /// </summary>
    /// <param name="purchase">产品名称</param>
    void consumeSucceededEvent(GooglePurchase purchase)
    {
        // Each completed consume frees the product to be bought again, so the pending product is
        // purchased here.
        GoogleIAB.purchaseProduct(_prodectId);
        Debug.LogError("google store consume succeed: " + purchase.ToString());
    }

    /// <summary>
    /// GooglePlayStore消耗失败
    /// </summary>
    /// <param name="error">错误类型</param>
    void consumeFailedEvent(string error)
    {
        Debug.LogError("google store consume error: " + error);
    }

    /// <summary>
    /// 发送充值完成消息
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    IEnumerator SendBuyToHttp(GooglePurchase data)
    {

        // Posts order id, purchase token and signature as form fields alongside userData.
        m_form = new WWWForm();
        m_form.AddField("orderId", data.orderId);
        m_form.AddField("purchaseToken", data.purchaseToken);
        m_form.AddField("signature", data.signature);
        Debug.LogError("orderId: " + data.orderId);
        // userData joins character ID, a fixed 0, server id, character name, stored product id,
        // client version and issue name with commas, e.g. ID 1001, server 3, name Hero and product
        // sku_005 start it as 1001,0,3,Hero,sku_005.
        string userData = MainCharacter.instance.m_control.m_info.m_ID.ToString() + "," + 0 + "," + ServerDataManager.instance.choiceServer.id.ToString() + "," + MainCharacter.instance.m_control.m_info.m_name + "," + _prodectId + "," + Define.ClientVersion + "," + Define.IssueName;
        m_form.AddField("userData", userData);
        Debug.LogError("userData:" + userData);

        Debug.LogError("url:" + Define.ClientGoogleStorePayWeb);
        m_www = new WWW(Define.ClientGoogleStorePayWeb, m_form);

        
        // Consumes the stored product right after the request is created, without waiting for the
        // server's reply.
        GoogleIAB.consumeProduct(_prodectId);
        yield return null;
        // After one frame the request and form are released only if the download already finished;
        // otherwise the next upload overwrites the references.
        if (m_www != null && m_www.isDone)
        {
            m_www.Dispose();
            m_www = null;
            m_form = null;
        }
    }

    /// <summary>
    /// 发送充值完成消息
    /// </summary>
    /// <param name="json"></param>
    /// <returns></returns>
    public IEnumerator SendBuyToHttpJson(string json)
    {

        m_form = new WWWForm();
        m_form.AddField("json", json);

        // Logs only the length, 0 for a null string, not the JSON itself.
        Debug.LogError("json length: " + (json == null ? 0 : json.Length));
        // Same comma-separated layout as in SendBuyToHttp.
        string userData = MainCharacter.instance.m_control.m_info.m_ID.ToString() + "," + 0 + "," + ServerDataManager.instance.choiceServer.id.ToString() + "," + MainCharacter.instance.m_control.m_info.m_name + "," + _prodectId + "," + Define.ClientVersion + "," + Define.IssueName;
        m_form.AddField("userData", userData);
        Debug.LogError("userData:" + userData);

        Debug.LogError("url:" + Define.ClientGoogleStorePayWeb);
        m_www = new WWW(Define.ClientGoogleStorePayWeb, m_form);

        yield return null;
        if (m_www != null && m_www.isDone)
        {
            m_www.Dispose();
            m_www = null;
            m_form = null;
        }
    }
}
