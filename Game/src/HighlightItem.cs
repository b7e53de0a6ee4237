/*
 * Names a UI element to highlight and the mediator whose view supplies it. The highlight property
 * resolves lazily. An empty mediator name gives the shared EmptyUiHighlight; otherwise the
 * mediator is looked up in ApplicationFacade and its view component is used if it implements
 * IUiHighlight. Only a non-null result is cached, so a failed lookup is retried on the next
 * access. hasHighlight goes through this property, so it is true for the empty case and may itself
 * trigger the lookup.
 */
using com.alvoria.anno.gui;
using RalroTix;
using RalroTix.Ui;
using PureMVC.Interfaces;
using System;

[Serializable]
public class HighlightItem
{
    /// <summary>
    /// One shared instance serves every item that has no mediator name.
    /// </summary>
    private static readonly EmptyUiHighlight EMPTY_UI_HIGHLIGHT = new EmptyUiHighlight(); 

    public readonly string itemName;
    public readonly string locaFallback;
    private readonly string mMediatorName;

    private IUiHighlight mHighlight;

    public HighlightItem(string mediatorName, string anItemName, string aLocaFallback = null)
    {
        mMediatorName = mediatorName;
        itemName = anItemName;
        locaFallback = aLocaFallback;
    }

    public bool isForMediator(string mediatorName)
    {
        return mMediatorName == mediatorName;
    }

    public bool hasHighlight()
    {
        return highlight != null;
    }

    public IUiHighlight highlight
    {
        get
        {
            // Stays null after a failed lookup, so each call retries until the mediator exists.
            if (mHighlight == null)
            {
                if (mMediatorName.isNullOrEmpty())
                {
                    mHighlight = EMPTY_UI_HIGHLIGHT;
                }
                else
                {
                    IMediator mediator = ApplicationFacade.instance.retrieveMediator(mMediatorName);
                    if (mediator != null)
                    {                        
                        // The as cast yields null when the view does not implement IUiHighlight.
                        mHighlight = mediator.viewComponent as IUiHighlight;
                        if (mHighlight == null)
                        {
                            warn("highlight.get", mMediatorName, "View does not implement IUiHighlight");
                        }
                    }
                    else
                    {
                        warn("highlight.get", mMediatorName, "Could not get mediator");
                    }
                }
            }
            return mHighlight;
        }
    }

    public override string ToString()
    {
        return string.Format("{0}:{1}({2})", mMediatorName, itemName, locaFallback);
    }

    private static void warn(string method, object mediatorName, object message)
    {
    }

    public class EmptyUiHighlight : RalroTix.Ui.IUiHighlight
    {
        /// <summary>
        /// Always null; the object only marks an item as having a highlight.
        /// </summary>
        public RalroTix.Ui.UiHighlight uiHighlight { get { return null; } }
    }
}
