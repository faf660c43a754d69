/*
 * The click handler selects the configured endless stage and then opens the pre-play window.
 */
using UnityEngine;

public class LimitlessBtn : UIDisplayBase {

    [SerializeField]
    private UIButton btn;

    public void handleOnClick()
    {
        StageManager.Instance.prepareStageIndex = SysConfig.Instance.IdMap_EndlessStageIndex;
        UIWindowMount.ChangeWindow(UIWindowId.PrePlay, null);
    }
}
