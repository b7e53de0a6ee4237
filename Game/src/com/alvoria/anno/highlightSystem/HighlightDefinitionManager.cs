/*
 * Static store for highlight definition chains. Chains, template chains, filter definitions and a
 * default glow filter live in static fields shared by every caller. parseSettings starts loading
 * highlight_chains.xml from the graphics folder, with xmlLoaded as load callback and the caller's
 * function passed along. Templates are found by id and copied element by element and condition by
 * condition. A copy can therefore have placeholder names replaced in place without touching the
 * template.
 */
using AOT;
using com.alvoria.anno.nlib;
using flash;
using System;
using flash.events;
using flash.display;

namespace com.alvoria.anno.highlightSystem
{
	public class HighlightDefinitionManager : flash.Object
	{
		/// <summary>
		/// findTemplate searches only the template vector, never this one.
		/// </summary>
		public static Vector<HighlightDefinitionChain> mHighlightDefinitionChain = new Vector<HighlightDefinitionChain>();
		public static Vector<HighlightDefinitionChain> mHighlightDefinitionDefineTemplateChain = new Vector<HighlightDefinitionChain>();

		public static flash.Object mAssignFilterDefinitionDefinitions = new flash.Object();
		public static flash.Object mFilterDefinitions = new flash.Object();
		public static flash.Array mDefaultGlowFilter;
		private static CustomDispatcher mDispatcher = new CustomDispatcher();
		
		private static void xmlLoaded(flash.events.Event _event)
		{
			
		}
		
		public static void parseSettings(Function _completeFunction)
		{
			var _nCustomXML = new CustomXML();
			// The path is the graphics folder plus the file name, passed through findHashMapping
			// before loading.
			_nCustomXML.LoadFileAsWWWText(FilenameUtil.findHashMapping(GfxResource.gfxFolder() + "highlight_chains.xml"), new Function(xmlLoaded), _completeFunction, false, false);
		}
		
		/// <summary>
		/// Mutates the chain in place, so it should get a copy, not a template. Only whole-field
		/// matches are replaced: with variable "$A", a target of "$A" changes but "$AB" is left
		/// alone. It covers element target and text box, and condition target, map object and map
		/// object type.
		/// </summary>
		private static void replaceVariableinHighlightDefinitionChain(HighlightDefinitionChain _highlightDefinitionChain, string _variable, string _replaceWith)
		{
			foreach (HighlightDefinitionElement _el in _highlightDefinitionChain.mHighlightDefinitionElements)
			{
				if (_el.mTarget == _variable)
				{
					_el.mTarget = _replaceWith;
				}
				
				if (_el.mTextBox == _variable)
				{
					_el.mTextBox = _replaceWith;
				}
				
				foreach (HighlightDefinitionCondition _cond in _el.mHighlightDefinitionConditions)
				{
					if (_cond.mTarget == _variable)
					{
						_cond.mTarget = _replaceWith;
					}
					
					if (_cond.mMapObject == _variable)
					{
						_cond.mMapObject = _replaceWith;
					}
					
					if (_cond.mMapObjectTyp == _variable)
					{
						_cond.mMapObjectTyp = _replaceWith;
					}
				}
			}
		}
		
		/// <summary>
		/// Linear search. When ids repeat, the first match wins; when none matches, it returns
		/// null.
		/// </summary>
		private static HighlightDefinitionChain findTemplate(string _useTemplateId)
		{
			foreach (HighlightDefinitionChain _highlightDefinitionTemplateChain in mHighlightDefinitionDefineTemplateChain)
			{
				if (_highlightDefinitionTemplateChain.mId == _useTemplateId)
				{
					return _highlightDefinitionTemplateChain;
				}
			}
			
			return null;
		}
		
		/// <summary>
		/// Hands back a fresh copy of the template so callers can edit it.
		/// </summary>
		private static HighlightDefinitionChain findAndCopyTemplate(string _useTemplateId)
		{
			HighlightDefinitionChain _highlightDefinitionTemplateChain = findTemplate(_useTemplateId);
			return cloneHighlightDefinitionChain(_highlightDefinitionTemplateChain);
		}
		
		/// <summary>
		/// Builds a new chain and copies id and the modal-dialog flag. It then makes a new element
		/// for each template element and a new condition for each condition, assigning the listed
		/// fields one by one. A field not listed here keeps the default of the new object.
		/// </summary>
		private static HighlightDefinitionChain cloneHighlightDefinitionChain(HighlightDefinitionChain _highlightDefinitionTemplateChain)
		{
			HighlightDefinitionChain _highlightDefinitionChain = null;
			HighlightDefinitionElement _highlightDefinitionElement = null;
			HighlightDefinitionCondition _highlightDefinitionCondition = null;
			
			_highlightDefinitionChain = new HighlightDefinitionChain();
			_highlightDefinitionChain.mId = _highlightDefinitionTemplateChain.mId;
			_highlightDefinitionChain.mShowAlsoOnModalDialog = _highlightDefinitionTemplateChain.mShowAlsoOnModalDialog;

			foreach (HighlightDefinitionElement _highlightDefinitionElementToClone in _highlightDefinitionTemplateChain.mHighlightDefinitionElements)
			{
				_highlightDefinitionElement = new HighlightDefinitionElement();
				_highlightDefinitionElement.mTarget = _highlightDefinitionElementToClone.mTarget;
				_highlightDefinitionElement.mTextBox = _highlightDefinitionElementToClone.mTextBox;
				_highlightDefinitionElement.mTextBoxAlignX = _highlightDefinitionElementToClone.mTextBoxAlignX;
				_highlightDefinitionElement.mTextBoxAlignY = _highlightDefinitionElementToClone.mTextBoxAlignY;
				_highlightDefinitionElement.mTextBoxOffsetX = _highlightDefinitionElementToClone.mTextBoxOffsetX;
				_highlightDefinitionElement.mTextBoxOffsetY = _highlightDefinitionElementToClone.mTextBoxOffsetY;
				_highlightDefinitionElement.mGuiHighlightElement = _highlightDefinitionElementToClone.mGuiHighlightElement;
				
				foreach (HighlightDefinitionCondition _highlightDefinitionConditionToClone in _highlightDefinitionElementToClone.mHighlightDefinitionConditions)
				{
					_highlightDefinitionCondition = new HighlightDefinitionCondition();
					_highlightDefinitionCondition.mSelected = _highlightDefinitionConditionToClone.mSelected;
					_highlightDefinitionCondition.mTarget = _highlightDefinitionConditionToClone.mTarget;
					_highlightDefinitionCondition.mUIComponent = _highlightDefinitionConditionToClone.mUIComponent;
					_highlightDefinitionCondition.mGuiHighlightElement = _highlightDefinitionConditionToClone.mGuiHighlightElement;
					_highlightDefinitionCondition.mVisible = _highlightDefinitionConditionToClone.mVisible;
					_highlightDefinitionCondition.mMapObject = _highlightDefinitionConditionToClone.mMapObject;
					_highlightDefinitionCondition.mMapObjectTyp = _highlightDefinitionConditionToClone.mMapObjectTyp;
					_highlightDefinitionCondition.mIsOnCursor = _highlightDefinitionConditionToClone.mIsOnCursor;
					// Conditions and elements are appended in template order, so the copy keeps
					// the same sequence.
					_highlightDefinitionElement.mHighlightDefinitionConditions.push(_highlightDefinitionCondition);
				}
				
				_highlightDefinitionChain.mHighlightDefinitionElements.push(_highlightDefinitionElement);
			}
			
			return _highlightDefinitionChain;
		}
		
		/// <summary>
		/// Case-sensitive three-way parse: "true" gives 1 and "false" gives 0. Any other text,
		/// including "True", an empty string or null, gives -1.
		/// </summary>
		private static int getOptionalBoolean(string _bool)
		{
			if (_bool == "true")
			{
				return 1;
			}
			else if (_bool == "false")
			{
				return 0;
			}
			else
			{
				return -1;
			}
		}
	}
}
