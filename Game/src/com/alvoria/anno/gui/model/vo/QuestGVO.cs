/*
 * Represents one quest or achievement for the GUI, combining parsed definition data (texts, costs,
 * rewards, penalties, conditions) with its current progress. Several flags are derived rather than
 * stored: succeeded and failed come from solution, cancelable and canFinishSubGoals come from the
 * button state fields, and the achievement type comes from categoryId. The nested InternalState
 * captures accepted, succeeded and read at one moment so later code can compare the snapshot
 * against the live quest. The auto-accept predicates combine these derived flags with showPopup,
 * title and acceptMode to decide in which situations a quest is accepted automatically.
 */
using System.Collections.Generic;
using com.alvoria.anno.achievement;
using AchievementType = com.alvoria.anno.achievement.AchievementType;
using System.Linq;
using com.alvoria.anno.gui.view;
using com.alvoria.anno.nlib;
using com.alvoria.anno.quest;
using flash;
using mx.collections;
using RalroTix;
namespace com.alvoria.anno.gui.model.vo
{
    /// QuestGVO [FLEX/AIR]
    /// <summary>
    /// @version 1.0
    /// </summary>
    public partial class QuestGVO : global::flash.Object , IAnnoAchievement
    {
        /// <summary>
        /// InternalState is a value type, so toState returns an independent copy that does not
        /// follow later changes to the quest.
        /// </summary>
        public struct InternalState
        {
            public bool accepted;
            public bool succeeded;
            public bool read;
            /// <summary>
            /// Der InternalState unterscheidet sich von dem "alten" State des Quest durch den der Quest representiert wird.
            /// Es soll die änderung festgestellt werden, ohne den InternalStateVon des Quest aus zu lesen, da der gleiche
            /// Quest in unterschiedlichen States seinen Status wechseln kann (Deshalb die Methode als Parameter kein QuestGVO
            /// sondern ein InternalState).
            /// </summary>
            public bool differsFrom( QuestGVO quest )
            {
                // A difference in any one of the three flags counts as a change. For example, a
                // snapshot A:1 S:0 R:0 compared with a quest that has since been won gives true.
                return accepted != quest.accepted || succeeded != quest.succeeded || read != quest.read;
            }

            public override string ToString()
            {
                // Prints each flag as 1 or 0, for example "A:1 S:0 R:1".
                return string.Format( "A:{0} S:{1} R:{2}",
                    flag( accepted ), flag( succeeded ), flag( read ) );
            }
        }


        public const int TIMER_TYPE_INACTIVE = 0;
        
        public const int TIMER_TYPE_COUNTING_DOWN = 1;
        
        public const int TIMER_TYPE_COUNTING_UP = 2;
        
        //state of the finishForHardCurrency
        public const int BUTTON_NO_HARDCURRENCY = 0;
        
        public const int BUTTON_FINISH_FOR_HARDCURRENCY = 1;
        
        public const int BUTTON_RESTART_FOR_HARDCURRENCY = 2;
        
        //state of the okButton
        public const int BUTTON_OK_NONE = 0;
        
        public const int BUTTON_OK_START = 1;
        
        public const int BUTTON_OK_FINISH_DISABLED = 2;
        
        public const int BUTTON_OK_FINISH_SUBGOALS = 3;
        
        public const int BUTTON_OK_FINISH = 4;
        
        public const int BUTTON_OK_GET_REWARD = 5;
        
        public const int BUTTON_OK_LOST = 6;
        
        //state of the deleteButton
        public const int BUTTON_DELETE_NONE = 0;
        
        public const int BUTTON_DELETE_DELETE = 1;
        
        //state of the closeButton
        public const int BUTTON_CLOSE_NONE = 0;
        
        public const int BUTTON_CLOSE_VISIBLE_IN_QUESTBOOK = 1;
        
        public const int BUTTON_CLOSE_VISIBLE = 2;
        public string questName;
        public AcceptMode acceptMode;
        public bool visible;
        
        /* quest id */
        public int id;
        
        /* category */
        public string category;

        /* the category id resolves the achievement type */
        public int categoryId;

        /* title */
        public string title;
        
        /* text */
        public string text;
        
        public string hint;
        
        /* duration */
        public int duration;
        
        /* startTime */
        public double startTime;
        
        /* Enum for lastQuestmode. Die letzte angenomme Quest wird als Aktuell markiert. Dabei kann es verschiedene Ursachen geben. */
        public int lastQuestMode;
        
        /* if true the quest has been accepted by the user*/
        public bool accepted;
        
        /// <summary>
        /// Default quest giver; the icon property looks up its avatar from this value.
        /// </summary>
        public string questGiver = "Northburgh";
        
        /* questmodus */
        public State mode;
        
        /* Lösung der Quest. Success or failure */
        public Solution solution;
        
        public bool showPopup;
        
        /* not persistent; TRUE if quest was closed by user*/
        public bool read;
        
        /* quest type for achievements */
        public AchievementType type {
            // Resolved from categoryId on every read, so changing categoryId changes the reported
            // type.
            get { return AchievementType.byPersistId( categoryId ); }
        }
        
        public int timerType;
        
        public int timerValue;
        
        public int timerColor;
        
        public bool notificationClicked;
        
        public bool rewardFlyouts;
        
        public bool iconFlyout;
        
        /// <summary>
        /// Holds one of the BUTTON_*_HARDCURRENCY values.
        /// </summary>
        public int finishForHardCurrencyButtonState;
        
        /// <summary>
        /// Holds one of the BUTTON_OK_* values; canFinishSubGoals is true only for
        /// BUTTON_OK_FINISH_SUBGOALS.
        /// </summary>
        public int okButtonState;
        
        /// <summary>
        /// Holds a BUTTON_DELETE_* value. The quest counts as cancelable, and therefore as a
        /// petition, only when this equals BUTTON_DELETE_DELETE.
        /// </summary>
        public int deleteButtonState;
        
        public int closeButtonState;

        public bool isAchievement;
        public string description;

        public string guiHighlighting;

        public string advisorID;

        /// <summary> set to true if quest is selected </summary>
        public bool selected = false;

        public double rubieCosts;

        public QuestGVO parentQuest;
        public bool cancelable
        {
            get
            {
                return deleteButtonState == BUTTON_DELETE_DELETE;
            }
        }

        public bool canFinishSubGoals
        {
            get
            {
                return okButtonState == BUTTON_OK_FINISH_SUBGOALS;
            }
        }

        public Class icon 
        {
            get
            {
                // The avatar is looked up from questGiver on each read. The setter discards the
                // assigned value, so the icon changes only through questGiver.
                return EmbeddedResources.getNPCAvatarIcon( this.questGiver );
            }
            set
            {
            }
        }

        private ArrayList _cost = new ArrayList();
        /// <summary>
        /// array of costs parsed from xml
        /// </summary>
        public ArrayList cost {
            get
            {
                return _cost;
            }
            set
            {
                _cost = value;
            }
        }
        
        /// all reward entries parsed from xml
        public ArrayCollection reward = new ArrayCollection();

        public ArrayCollection rewardItems = new ArrayCollection();
        
        /// all penalty entries parsed from xml
        public ArrayCollection penalty = new ArrayCollection();
        /// all conditions parsed from xml
        public ArrayList conditions = new ArrayList();
        
        public bool succeeded
        {
            get
            {
                // Derived from solution alone; because the setter is empty, assigning succeeded
                // has no effect.
                return Object.AreEqual(solution, Solution.WON);
            }
            set{}
        }
        
        public bool failed
        {
            get
            {
                // Like succeeded, this is a read-only view of solution, so a quest without a WON
                // or LOST solution is neither failed nor succeeded.
                return Object.AreEqual(solution, Solution.LOST);
            }
            set { }
        }
        
        public QuestGVO( int _id )
        {
            this.id = _id;
        }

        public string name {
            get;
            set;
        }
        
        public QuestGVO definition
        {
            // Returns the instance itself, so the quest serves as its own definition.
            get { return this; }
        }

        public int entityNr
        {
            // Mirrors id.
            get { return id; }
        }
        
        /*
        * public functions
        */
        public QuestGVO.InternalState toState() {
            // Each struct field is assigned individually; all three must be set before the struct
            // can be returned.
            QuestGVO.InternalState state;
            
            state.accepted = accepted;
            state.succeeded = succeeded;
            state.read = read;
            
            return state;
        }
        
        public bool isDisplayableQuest() {
            return visible && !isAchievement;
        }

        public bool shallAutoAcceptIfNew() {
            // Auto-accepting on arrival requires a quest that is not cancelable, has no popup and
            // has a non-empty title, and whose accept mode is not QUESTBOOK.
            return !this.cancelable && !this.showPopup && E.hasChars(this.title) && !isAcceptOnly();
        }

        public bool shallAutoAcceptIfShown() {
            // A popup quest is accepted once it is shown, unless it is already accepted or limited
            // to the quest book.
            return showPopup && !accepted && !isAcceptOnly();
        }

        public bool shallAutoAcceptIfDetailsShown() {
            // Ignores showPopup; only quests that are unaccepted, non-cancelable and not limited
            // to the quest book qualify.
            return !this.accepted && !this.cancelable &&  !isAcceptOnly();
        }

        private bool isAcceptOnly()
        {
            // Quests in QUESTBOOK accept mode are excluded by every one of the three auto-accept
            // predicates.
            return acceptMode == AcceptMode.QUESTBOOK;
        }

        public override string toString() {
            return string.Format("'{0}' id:{1} QG:'{2}' AD:'{3}' HL:{4} SP:{5} LM:{6} a:{7} c:{8} f:{9} s:{10} r:{11} Cond[{12}]",
                title, id, questGiver, advisorID, guiHighlighting, flag(showPopup), lastQuestMode, flag(accepted), flag(cancelable), flag(failed), flag(succeeded), flag(read), conditions.toString());
        }
        
        private static string flag( bool b ) {
            return b ? "1" : "0";
        }
        
        public bool canAcceptRewards()
        {
            // Rewards are available only after acceptance and only once the quest has a WON or
            // LOST solution.
            return accepted && (succeeded || failed);
        }

        public virtual bool hasGuiHighlighting() 
        {
            // Both null and the empty string count as no highlighting.
            return Object.AreNotEqual(guiHighlighting, null) && guiHighlighting != "";
        }

        public bool isPetition() {
            return cancelable;
        }
        
        public bool isUnacceptedPetition() {
            return cancelable && !accepted;
        }
        
        public bool showHighlight() {
            // Highlighting stops as soon as the quest is won or lost.
            return hasGuiHighlighting() && !(succeeded || failed);
        }
        public List<int> getIndicesOfPendingConditions()
        {
            // Indices are positions in conditions; for example, conditions [succeeded, pending,
            // pending] give [1, 2]. The capacity of 4 only sets the initial size.
            List<int> indices = new List<int>( 4 );
            List<object> conds = conditions.getInternalList();
            for( int i = 0; i < conds.Count; ++i )
                if( isPending( conds[ i ] ) )
                    indices.Add( i );
            return indices;
        }

        public int getPendingConditionsCount()
        {
            // Uses the same isPending test, so the count equals the length of the list
            // getIndicesOfPendingConditions returns.
            return conditions.getInternalList().count( isPending );
        }

        private static bool isPending( object condition )
        {
            // The cast requires every entry in conditions to be a QuestConditionVO; any other type
            // throws InvalidCastException.
            return !((QuestConditionVO) condition).succeeded;
        }
    }
}
