/*
 * Builds and maintains the view objects of the tech trees from the LEAF components of the current
 * zone, and sends leaf unlock and purchase commands to the server. Trees are created lazily, one
 * per tree id. Each leaf maps to one TechItemGVO keyed by its entityNr, while dependencies name
 * leaves by their definition id. initLeaves creates an item for every leaf before updateLeaves
 * fills in costs, dependencies and state flags, so dependency lookups find existing items.
 * updateLeavesUnlockableState refreshes only the unlock flags and needs the items to exist
 * already.
 */
namespace com.alvoria.anno.gui.model
{
	using static com.alvoria.anno.@global;
	using ComponentTypes = com.alvoria.anno.components.ComponentTypes;
	using COMMAND = com.alvoria.anno.communication.COMMAND;
	using Proxy = PureMVC.Patterns.Proxy;
	using LeafVO = com.alvoria.anno.techtree.LeafVO;
	using ComponentVO = com.alvoria.anno.component.ComponentVO;
	using ChargeDefinitionVO = com.alvoria.anno.techtree.ChargeDefinitionVO;
	using TechTreeGVO = com.alvoria.anno.gui.view.game.vo.TechTreeGVO;
	using AchievementVO = com.alvoria.anno.achievement.AchievementVO;
	using IntegerVO = com.alvoria.anno.integration.IntegerVO;
	using TechItemGVO = com.alvoria.anno.gui.view.game.vo.TechItemGVO;
	using ArrayCollection = mx.collections.ArrayCollection;
	using ArrayList = mx.collections.ArrayList;

	public class TechTreeProxy : Proxy
	{
		public const string NAME = "TechTreeProxy";

		private static TechTreeProxy mInstance;

		/// <summary>
		/// Holds one TechTreeGVO per tree id, in the order the trees are first seen.
		/// </summary>
		private ArrayCollection mTechTrees = new ArrayCollection(null);

		public TechTreeProxy() : base(NAME, null)
		{
			mInstance = this;
		}

		public static TechTreeProxy getInstance()
		{
			return mInstance;
		}

		public ArrayCollection techTrees
		{
			get
			{
				return mTechTrees;
			}
		}

		public virtual flash.Vector<LeafVO> getTreeLeaves(int treeId)
		{
			flash.Vector<LeafVO> _treeLeaves = null;
			flash.Vector<ComponentVO> _leafes = null;
			_treeLeaves = new flash.Vector<LeafVO>();
			// Scans every leaf in the zone on each call and appends the matches in list order.
			_leafes = ui.mComponentController_Zone.getComponentDataList(ComponentTypes.LEAF);
			foreach (LeafVO _leaf in _leafes)
			{
				if (_leaf.definition.treeId == treeId)
				{
					_treeLeaves[_treeLeaves.Length] = _leaf;
				}
			}
			return _treeLeaves;
		}

		public virtual LeafVO getTreeLeaf(int treeId, int leafId)
		{
			flash.Vector<LeafVO> _leaves = null;
			_leaves = getTreeLeaves(treeId);
			foreach (LeafVO _leaf in _leaves)
			{
				// Matches on the definition id, not the entityNr, and returns null when the tree
				// has no such leaf.
				if (_leaf.definition.id == leafId)
				{
					return _leaf;
				}
			}
			return null;
		}

		public virtual TechTreeGVO getTechTree(int treeId)
		{
			foreach (TechTreeGVO _tree in mTechTrees.toArray())
			{
				if (_tree.id == treeId)
				{
					return _tree;
				}
			}
			return null;
		}

		public virtual TechItemGVO getTechTreeItem(int treeId, int itemId)
		{
			TechTreeGVO _tree = null;
			_tree = getTechTree(treeId);
			// Returns null both when the tree is missing and when the item is missing.
			if (flash.Object.AreNotEqual(_tree, null))
			{
				foreach (TechItemGVO _item in _tree.items.toArray())
				{
					if (_item.id == itemId)
					{
						return _item;
					}
				}
			}
			return null;
		}

		public virtual void buyKnowledgePoints()
		{
			// Knowledge points are bought through the shop's "Coins" category.
			ShopProxy.getInstance().openShopWithCategory("Coins");
		}

		public virtual ChargeDefinitionVO getFirstLeafCharge(LeafVO leaf)
		{
			int minLevel = 0;
			ChargeDefinitionVO minCharge = null;
			minLevel = int.MaxValue;
			minCharge = null;
			foreach (ChargeDefinitionVO charge in leaf.definition.charges)
			{
				if (minLevel > leaf.chargeLevel)
				{
					minLevel = leaf.chargeLevel;
					minCharge = charge;
					break;
				}
			}
			return minCharge;
		}

		public virtual ChargeDefinitionVO getLeafNextCharge(LeafVO leaf)
		{
			int minLevel = 0;
			ChargeDefinitionVO minCharge = null;
			minLevel = int.MaxValue;
			minCharge = null;
			foreach (ChargeDefinitionVO charge in leaf.definition.charges)
			{
				// Picks the charge with the smallest level above the current one. With levels 1, 2
				// and 3 and chargeLevel 1, it returns level 2; with chargeLevel 3 nothing
				// qualifies, so it returns null.
				if (charge.level > leaf.chargeLevel && charge.level < minLevel)
				{
					minLevel = charge.level;
					minCharge = charge;
				}
			}
			return minCharge;
		}

		public virtual ChargeDefinitionVO getNextLeafCharge(LeafVO leaf)
		{
			ChargeDefinitionVO _nextCharge = null;
			_nextCharge = null;
			return _nextCharge;
		}

		public virtual bool isAchievementUnlocked(LeafVO leaf)
		{
			AchievementVO _achievement = null;
			// A leaf with no achievement name counts as unlocked; otherwise it counts only when an
			// ACHIEVEMENT component with that name exists.
			if (flash.Object.AreNotEqual(leaf.definition.enableAchievement, null))
			{
				_achievement = ui.mComponentController_Zone.getComponentDataForName(ComponentTypes.ACHIEVEMENT, leaf.definition.enableAchievement) as AchievementVO;
				if (flash.Object.AreEqual(_achievement, null))
				{
					return false;
				}
			}
			return true;
		}

		public virtual bool isLeafUnlockable(LeafVO leaf)
		{
			int _dependsLeaf = 0;
			LeafVO _leaf = null;
			if (!isAchievementUnlocked(leaf))
			{
				return false;
			}
			// A leaf with no dependencies is unlockable once its achievement check passes, and a
			// single locked dependency is enough to refuse.
			foreach (int _dependsLeaf_loopVariable in leaf.definition.dependsOn)
			{
				_dependsLeaf = _dependsLeaf_loopVariable;
				_leaf = getTreeLeaf(leaf.definition.treeId, _dependsLeaf);
				if (!isLeafUnlocked(_leaf))
				{
					return false;
				}
			}
			return true;
		}

		public virtual bool isLeafUnlocked(LeafVO leaf)
		{
			// A chargeLevel of -1 means locked, but a leaf with no charges always counts as
			// unlocked.
			return leaf.chargeLevel != -1 || flash.Object.AreEqual(leaf.definition.charges.Length, 0);
		}

		public virtual bool hasLeafChargesLeft(LeafVO leaf)
		{
			// With three charges, chargeLevel 2 leaves charges and chargeLevel 3 does not; a leaf
			// without charges never has any left.
			return leaf.definition.charges.Length > 0 && leaf.chargeLevel < leaf.definition.charges.Length;
		}

		public virtual void initLeaves()
		{
			flash.Vector<ComponentVO> _leafes = null;
			_leafes = ui.mComponentController_Zone.getComponentDataList(ComponentTypes.LEAF);
			foreach (LeafVO _leaf in _leafes)
			{
				initLeaf(_leaf);
			}
			updateLeaves();
		}

		public virtual TechItemGVO initLeaf(LeafVO leaf)
		{
			int _treeId = 0;
			TechTreeGVO _tree = null;
			TechItemGVO _item = null;
			_treeId = leaf.definition.treeId;
			_tree = getTechTree(_treeId);
			if (flash.Object.AreEqual(_tree, null))
			{
				_tree = new TechTreeGVO(_treeId);
				mTechTrees.addItem(_tree);
				// The refresh makes the new tree visible to views bound to the collection.
				mTechTrees.refresh();
			}
			_item = getTechTreeItem(_treeId, leaf.entityNr);
			if (flash.Object.AreEqual(_item, null))
			{
				_item = new TechItemGVO(leaf.entityNr, 0, leaf.definition.name, leaf.definition.effects);
				_tree.items.addItem(_item);
			}
			return _item;
		}

		public virtual void updateLeavesUnlockableState()
		{
			flash.Vector<ComponentVO> _leafes = null;
			int _treeId = 0;
			TechItemGVO _item = null;
			_leafes = ui.mComponentController_Zone.getComponentDataList(ComponentTypes.LEAF);
			foreach (LeafVO _leaf in _leafes)
			{
				_treeId = _leaf.definition.treeId;
				_item = getTechTreeItem(_treeId, _leaf.entityNr);
				_item.isUnlockable = isLeafUnlockable(_leaf);
				_item.isAchievementUnlocked = isAchievementUnlocked(_leaf);
			}
		}

		public virtual void updateLeaves()
		{
			flash.Vector<ComponentVO> _leafes = null;
			_leafes = ui.mComponentController_Zone.getComponentDataList(ComponentTypes.LEAF);
			foreach (LeafVO _leaf in _leafes)
			{
				updateLeaf(_leaf, false);
			}
		}

		public virtual void updateLeaf(LeafVO leaf, bool doRefresh = true)
		{
			int _treeId = 0;
			TechTreeGVO _tree = null;
			TechItemGVO _item = null;
			ChargeDefinitionVO _nextCharge = null;
			int _depends = 0;
			LeafVO _dependsLeaf = null;
			TechItemGVO _dependsItem = null;
			_treeId = leaf.definition.treeId;
			_tree = getTechTree(_treeId);
			if (flash.Object.AreEqual(_tree, null))
			{
				_tree = new TechTreeGVO(_treeId);
				mTechTrees.addItem(_tree);
				mTechTrees.refresh();
			}
			_item = getTechTreeItem(_treeId, leaf.entityNr);
			if (flash.Object.AreEqual(_item, null))
			{
				_item = new TechItemGVO(leaf.entityNr, 0, leaf.definition.name, leaf.definition.effects);
				_tree.items.addItem(_item);
			}
			_nextCharge = getLeafNextCharge(leaf);
			if (flash.Object.AreNotEqual(_nextCharge, null))
			{
				// The cost shown is the amount of the next charge's first cost entry; with no next
				// charge or no costs, the previous cost stays.
				if (_nextCharge.costs.list.Length > 0)
				{
					_item.cost = _nextCharge.costs.list[0].amount;
				}
			}
			// The dependency list is built once, on the item's first update, and later calls keep
			// it even if the definition changes.
			if (flash.Object.AreEqual(_item.dependsOn, null))
			{
				_item.dependsOn = new ArrayList(null);
				foreach (int _depends_loopVariable in leaf.definition.dependsOn)
				{
					_depends = _depends_loopVariable;
					_dependsLeaf = getTreeLeaf(_treeId, _depends);
					_dependsItem = getTechTreeItem(_treeId, _dependsLeaf.entityNr);
					if (flash.Object.AreEqual(_dependsItem, null))
					{
						// A dependency that has no item yet gets one here, so leaves can be
						// updated in any order.
						_dependsItem = initLeaf(_dependsLeaf);
					}
					_item.dependsOn.addItem(_dependsItem);
				}
			}
			_item.charges = leaf.chargeLevel;
			_item.maxCharges = leaf.definition.charges.Length;
			// A leaf with no dependencies is shown as a top-level item.
			_item.topLevel = flash.Object.AreEqual(leaf.definition.dependsOn.Length, 0);
			_item.hasCharges = _item.charges > 0;
			_item.isUnlockable = isLeafUnlockable(leaf);
			_item.isUnlocked = isLeafUnlocked(leaf);
			_item.unlockAchievement = leaf.definition.enableAchievement;
			_item.isAchievementUnlocked = isAchievementUnlocked(leaf);
			_item.hasChargesLeft = hasLeafChargesLeft(leaf);
			// Refreshing the tree's item collection lets bound views show the new flags.
			_tree.items.refresh();
		}

		public virtual void unlockLeafCharge(TechItemGVO item)
		{
			IntegerVO data = null;
			data = new IntegerVO();
			data.value = item.id;
			// Both commands send the item id, which is the leaf's entityNr.
			ui.mClientMessages.sendMessage(COMMAND.UNLOCK_LEAF_CHARGE, data);
		}

		public virtual void buyLeafCharge(TechItemGVO item)
		{
			IntegerVO data = null;
			data = new IntegerVO();
			data.value = item.id;
			ui.mClientMessages.sendMessage(COMMAND.BUY_LEAF_CHARGE, data);
		}
	}
}
