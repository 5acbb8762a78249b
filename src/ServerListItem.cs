/*
 * Shows one server's name and keeps its ServerInfo in Data, which the login panel's click handler
 * reads to select that server.
 */
using UnityEngine;

public class ServerListItem : MonoBehaviour
{
    private UILabel Name_;
    public ServerInfo Data;
    //--------------------------------------------------------
    void Awake()
    {
        Name_ = transform.FindChild("Name").GetComponent<UILabel>();
    }//

    // Update is called once per frame
    void Update()
    {

    }

    public void UpdateUI(ServerInfo info)
    {
        Name_.text = info.Name;

        Data = info;
    }

}//
