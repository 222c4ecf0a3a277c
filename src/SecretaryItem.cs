/*
 * Only keeps the SecretaryView passed to SetItemData; Init just runs the base setup.
 */
using SuperScrollView;
using TMPro;
using UnityEngine;

public class SecretaryItem : AItemBase
{
    private SecretaryView _SecretaryView;

    public override void Init()
    {
        base.Init();
    }

    public void SetItemData(SecretaryView secretaryView)
    {
        _SecretaryView = secretaryView;
    }
}
