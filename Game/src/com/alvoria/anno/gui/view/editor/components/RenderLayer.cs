/*
 * Editor layer record whose name encodes nesting depth as leading plus signs; the constructor
 * splits such a name into label and subLayerLevel, and getXMLName joins them back together.
 */
using flash;
using flash.events;
using flash.display;
using System;
using flash.filters;
using com.alvoria.anno.go;
using com.alvoria.anno.gui.view.editor.sectors;


namespace com.alvoria.anno.gui.view.editor.components
{
	
	
	public class RenderLayer : flash.Object
	{
		

		public RenderLayer(string _label = "newLayer", int _depth = -1)
		{
			setLayerNameAndSubLevel(_label);
			depth = _depth;
			return;
		}

		/// <summary>
		/// Each leading '+' is removed and counted, so "++roads" gives subLayerLevel 2 and label
		/// "roads"; a '+' later in the name is kept.
		/// </summary>
		public virtual void setLayerNameAndSubLevel(string _data_string)
		{
			subLayerLevel = 0;
			while (flash.Object.AreEqual(flash.String.indexOf(_data_string, "+"), 0))
			{
				_data_string = flash.String.substr(_data_string, 1d);
				subLayerLevel++;
			}
			label = _data_string;
			return;
		}

		public virtual string getXMLName()
		{
			string _result = null;
			int i = 0;
			_result = string.Empty;
			i = 0;
			while (i < subLayerLevel)
			{
				
				_result = _result + "+";
				i++;
			}
			_result = _result + label;
			return _result;
		}

		public string label;

		public int depth;

		public int subLayerLevel;

		public bool showChildren = true;

		public bool layerVisible = true;
	}
}
