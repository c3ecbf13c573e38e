/*
 * Info popup that fills in the version text and the player ID, and opens the privacy and terms
 * pages.
 */
using strange.extensions.context.impl;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class HDGameInfo : PopupView
{

    [SerializeField] TextMeshProUGUI versionText;
    [SerializeField] TextMeshProUGUI playerIDHeader;
    [SerializeField] TextMeshProUGUI playerIDText;
    [Inject] public StatsManager statsManager { get; set; }

    protected override void Awake()
    {
        base.Awake();

        // The null-conditional calls skip any label that is not assigned.
        versionText?.SetText("hc1.3.12g");

        // Inside the EU both the ID header and the ID value are blanked, so no ID is shown.
        if (!GDPRUtils.IsEUCountry())
        {
            playerIDText?.SetText(statsManager.getUIDView());
        }
        else
        {
            playerIDHeader?.SetText("");
            playerIDText?.SetText("");
        }


    }

    public override void OnCancel()
    {
        base.OnCancel();

    }




    public void OnPrivacyClicked()
    {

        Application.OpenURL("http://studio.example/about/privacy-policy/");

    }

    public void OnTermClicked()
    {

        Application.OpenURL("http://studio.example/about/terms-conditions/");

    }
}
