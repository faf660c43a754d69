/*
 * Shows a prop's icon from PropManager and its count written as x followed by the number, for
 * example x3.
 */
using UnityEngine;

public class UIDisplayProp_Num : MonoBehaviour
{
    [SerializeField] private UISprite icon;
    [SerializeField] private UILabel num;

    public void SetParam(int id, int num)
    {
        icon.spriteName = PropManager.Instance.getPropInfo(id).PropIconName;
        // this.num is needed because the parameter shadows the field.
        this.num.text = "x" + num;
    }
}
