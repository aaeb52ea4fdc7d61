/*
 * Fetches a promotional XML list when the Wi-Fi check passes and hides itself otherwise. Every
 * entry whose product name differs from productName fills the sub page with its list image, popup
 * image and Android link. Entries flagged iconview "y" also contribute icon names, which are
 * shuffled and passed to LinkPageIcon.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml;


public class LinkPageMain : MonoBehaviour
{
    public LinkPageIcon icon;
    public LinkPageSub subpage;
    List<string> iconImgs;
    XmlDocument xmlDoc;
    public string xmlURL = "https://www.promo-list.example/app_pb/AdList.xml";
    public string productName = "monsticky_lite";
    // Use this for initialization
    void Start()
    {
        open();
    }
    public void open()
    {
        if (WifiConnection.chk())
        {
            this.gameObject.SetActive(true); 
            StartCoroutine("loadxml");
        }
        else
        {
            this.gameObject.SetActive(false); 
        }
    }
    /// <summary>
    /// Regaining focus re-evaluates visibility only; the XML is not reloaded.
    /// </summary>
    void OnApplicationFocus(bool focusStatus)
    {
        if (focusStatus)
        {
        if (WifiConnection.chk())
        {
            this.gameObject.SetActive(true); 
        }
        else
        {
            this.gameObject.SetActive(false); 
        }
        }
      
    }
    IEnumerator loadxml()
    {
        WWW www = new WWW(secureUrl(xmlURL));
        yield return www;

        // On a download error nothing is parsed, and the icon and sub page keep their previous
        // state.
        if (www.error == null)
        {
            Debug.Log("Loaded following XML " + www.data);

            xmlDoc = new XmlDocument();
            // With no resolver, LoadXml does not fetch external DTDs or entities.
            xmlDoc.XmlResolver = null;
            // Trimming removes whitespace before the XML declaration, which LoadXml would
            // otherwise reject.
            xmlDoc.LoadXml(www.text.Trim());
            setURL();

        }
    }
    private static string secureUrl(string url)
    {
        if (url != null && url.StartsWith("http://", System.StringComparison.OrdinalIgnoreCase))
        {
            return "https://" + url.Substring("http://".Length);
        }
        return url;
    }
    private void setURL()
    {
        iconImgs = new List<string>();
        subpage.resetList();
        // ChildNodes[1] is taken as the root element, which holds when the document starts with an
        // XML declaration.
        for (int i = 0; i < xmlDoc.ChildNodes[1].ChildNodes.Count; i++)
        {
            XmlNode current = xmlDoc.ChildNodes[1].ChildNodes[i];
            // Only the XML value is lowercased, so productName must already be lowercase to match
            // and exclude this app.
            if (!current.SelectSingleNode("productname").InnerText.ToLower().ToString().Equals(productName))
            {
                if (current.SelectSingleNode("iconview").InnerText.ToLower().ToString().Equals("y"))
                {
                    iconImgs.Add(current.SelectSingleNode("icon").InnerText);
                }
                // Every other product gets a sub page entry, whether or not its icon is shown.
                subpage.list.Add(new promotFormat());
                subpage.list[subpage.list.Count - 1].listImgs = current.SelectSingleNode("listImg").InnerText;
                subpage.list[subpage.list.Count - 1].popupkeyImg = current.SelectSingleNode("popupImg").InnerText;
                subpage.list[subpage.list.Count - 1].links = current.SelectSingleNode("link").SelectSingleNode("Android").InnerText;


            }
        }
        iconImgs = ListUtil.Shuffle(iconImgs);

        icon.open(iconImgs);

    }
    public void subOpen()
    {
        subpage.open();
    }

    public void subClose()
    {

    }

}
