/*
 * Reads a named lootable, with a player level range and a counted list of island generation items,
 * from an AMF3 stream and exposes its name and items.
 */
using System;
using flash.utils;
using flash.net;
using flash;
using flash.display;
using flash.events;
using FluorineFx.AMF3;

namespace com.alvoria.anno.island.generation
{
    public class IslandGenerationLootable : flash.Object
	{
		

		public IslandGenerationLootable()
		{
			return;
		}

		
		/// <summary>
		/// Reads name, minimum level, maximum level and count in that order, then that many items,
		/// each decoding itself. Items are appended, so a second call adds to the list, and a count
		/// of zero or less reads none.
		/// </summary>
		public virtual void readExternal(IDataInput input)
		{
			int count = 0;
			int i = 0;
            IslandGenerationItemVO item = null;
			name = input.readUTF();
			playerLevelMin = input.readInt();
			playerLevelMax = input.readInt();
			count = input.readInt();
			i = 0;
			while (i < count)
			{
				
                item = new IslandGenerationItemVO();
				item.readExternal(input);
				this.islandGenerationItems.push(item);
				i++;
			}
			return;
		}

		

		public virtual string getName()
		{
			return name;
		}

		public virtual flash.Vector<IslandGenerationItemVO> getItems()
		{
			return islandGenerationItems;
		}
		
		private string name;

		private int playerLevelMin;

		private int playerLevelMax;

        private flash.Vector<IslandGenerationItemVO> islandGenerationItems = new flash.Vector<IslandGenerationItemVO>();
	}
}
