/*
 * Only holds two labels and a button object, with no behaviour.
 */
using UnityEngine;
public  class PowerReceiveUIObjects:MonoBehaviour
{

    public UILabel text_powerreceive;
    public UILabel text_powertime;
    public GameObject btn_powerreceive;
}
