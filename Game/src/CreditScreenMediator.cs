/*
 * Shows and hides the credit screen on UI notifications, disabling zoom while it is open and
 * enabling it again when it closes. Only its name is passed to the base, with no notification
 * list.
 */
using System;
using UnityEngine;
using PureMVC.Interfaces;
using AOT.Chat;
using AOT.Gui;
using AOT.Mediators;

public class CreditScreenMediator : UiMediator {

    #region Constructor

	public CreditScreenMediator() 
        : base(NAME) {
    }

    #endregion

	#region Definitions

	public const string NAME = "CreditScreenMediator";

    #endregion

    #region Properties

    CreditScreenView view { get { return (CreditScreenView)viewComponent; } }

    #endregion

    #region Derivation

    protected override void handleUiNotification(UiNotification n) {
        switch (n.type) {
        case UiNotification.Type.SHOW:
            InputGameInterface.enableZoom = false;
            view.show();
            break;
        case UiNotification.Type.HIDE:
            InputGameInterface.enableZoom = true;
            view.hide();
            break;
        }
    }

    #endregion

}
