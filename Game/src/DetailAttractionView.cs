/*
 * Fills the detail panel of a public building through the shared detail helpers. The generic title
 * and upkeep come first, then up to four rows pairing an inhabitant bonus with a count of
 * influenced houses, taken from the building's influences at the highest civilization level
 * currently reached, and last the influence radius. Upgrade costs are not shown by this view.
 */
using System;
using AOT.Gui;
using AOT.Views;
using AOT.Views.Util;
using com.alvoria.anno.building;
using com.alvoria.anno.gui.common.model.vo;
using com.alvoria.anno.gui.view.game.vo;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.go;
using RalroTix.Gui;
using RalroTix.Util;
using System.Collections.Generic;
using UnityEngine;


public class DetailAttractionView : BuildingDetailVisualizerBehaviour
{

    public UILabel title;
    public UILabel upkeep;

    public UILabel inhabitantBonusInfoLabel;
    public UILabel influencedBuildingsInfoLabel;
    public List<UILabel> inhabitantBonusAmountLabel;
    public List<UILabel> influencedBuildingsAmountLabel;
    public UILabel influencedRadiusLabel;

    /// <summary>
    /// The single "public" interest links this view to that kind of building; one array serves
    /// every read of interests.
    /// </summary>
    private readonly String[] mInterests = new String[] { "public" };
    public override string[] interests { get { return mInterests; } }

    protected override void customUpdateBuildingDetails(Building building)
    {
        SharedDetailFunctionality.setGenericBuildingDetails(title, upkeep, building);

        inhabitantBonusInfoLabel.setLocalizedLabelText("Inhabitants");
        influencedBuildingsInfoLabel.setLocalizedLabelText("Houses");

        var curCivLvl = ZoneProxy.getMaxCurrentCivLevel();
        // The list order decides which row each influence fills, so influences past the fourth are
        // not displayed.
        List<InhabitantBuildingGVO> influences = SharedDetailFunctionality.getPublicBuildingInfluences(building, curCivLvl);

        // Exactly four rows are filled; rows past the available influences show zero in grey, and
        // label lists shorter than four are skipped.
        for (int i = 0; i < 4; i++)
        {
            if (i < influences.Count)
            {
                // Both values are counts read from the influence, not positions in the label
                // lists.
                var influencedLabelIndex = influences[i]._buildings;
                var inhabitantsLabelIndex = influences[i]._inhabitants;
                if (i < inhabitantBonusAmountLabel.Count)
                {
                    // The bonus carries an explicit plus or minus sign and is coloured green
                    // whatever its value, unlike the house count below.
                    inhabitantBonusAmountLabel[i].setNumberTextWithPlusAndMinusSign(inhabitantsLabelIndex);
                    inhabitantBonusAmountLabel[i].color = Color.green;
                }
                if (i < influencedBuildingsAmountLabel.Count)
                {
                    influencedBuildingsAmountLabel[i].setNumberText(influencedLabelIndex);
                    // A count of zero or less of influenced houses is shown in red.
                    if (influencedLabelIndex > 0)
                    {
                        influencedBuildingsAmountLabel[i].color = Color.green;
                    }
                    else
                    {
                        influencedBuildingsAmountLabel[i].color = Color.red;
                    }
                }
            }
            else
            {
                if (i < inhabitantBonusAmountLabel.Count)
                {
                    inhabitantBonusAmountLabel[i].setNumberTextWithPlusAndMinusSign(0);
                    inhabitantBonusAmountLabel[i].color = Color.grey;
                }

                if (i < influencedBuildingsAmountLabel.Count)
                {
                    influencedBuildingsAmountLabel[i].setNumberText(0);
                    influencedBuildingsAmountLabel[i].color = Color.grey;
                }
            }
        }

        // The radius is written on every refresh, however many influences were found.
        influencedRadiusLabel.setNumberText(building.mBuildingVO.areaRadius);
    }

    /// <summary>
    /// Left empty because this view holds no upgrade controls to price.
    /// </summary>
    protected override void customUpdateUpgradeCosts (Building building){}
}
