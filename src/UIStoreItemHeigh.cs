/*
 * Store entry contract of height, placement and visibility, which UIStoreContent uses for
 * stacking.
 */
using UnityEngine;

public interface UIStoreItemHeigh
{
    int Heigh { get; }
    void SetPosition(Vector3 pos);
    void SetItemActive(bool active);
}
