using UnityEngine;

// Some billing channels ask for the pay button to read "get" rather than "buy".
public class Buy2GetBtn : MonoBehaviour
{
    [SerializeField] private GameObject buy;
    [SerializeField] private GameObject get;

    public void SetState(bool isGet)
    {
        buy.SetActive(!isGet);
        get.SetActive(isGet);
    }
}
