using System;

namespace NetMessage
{
	/// <summary>
	/// Equipment record shared by clubs, golf bags and club covers: the item, its slot, rank and
	/// enchant state, the compose options, transcend state, skill levels and lock.
	/// </summary>
	public class EQUIPITEM
	{
		public ushort itemId;
		public sbyte inventoryIndex;
		public byte equipPos;
		public byte itemRank;
		public ENCHANTINFO enchantInfo;
		public ITEM_OPTION[] option;
		public byte optionSlotCount;
		public TRANSCENDINFO transcendInfo;
		public byte skillLevel;
		public ushort skill1Point;
		public ushort skill2Point;
		public ushort skill3Point;
		public byte itemLock;

		public EQUIPITEM()
		{
			enchantInfo = new ENCHANTINFO();
			option = new ITEM_OPTION[SIZE_DEFINE.MAX_ITEM_OPTION_COUNT];
			for (int i = 0; i < SIZE_DEFINE.MAX_ITEM_OPTION_COUNT; i++)
				option[i] = new ITEM_OPTION();
			transcendInfo = new TRANSCENDINFO();
		}

		/// <summary>
		/// Copies another record field by field, so later changes to either do not show in the
		/// other.
		/// </summary>
		public EQUIPITEM(EQUIPITEM kItem) : this()
		{
			byte[] stream = new byte[SIZE_DEFINE.MAX_PACKET_SIZE];
			int pos = 0;
			kItem.MakeByteStream(ref stream, ref pos);
			pos = 0;
			ParseByteStream(ref stream, ref pos);
		}

		public void MakeByteStream(ref byte[] stream, ref int pos)
		{
			CONVERT_DATA.UShortToStream(ref stream, ref pos, itemId);
			CONVERT_DATA.SByteToStream(ref stream, ref pos, inventoryIndex);
			CONVERT_DATA.ByteToStream(ref stream, ref pos, equipPos);
			CONVERT_DATA.ByteToStream(ref stream, ref pos, itemRank);
			enchantInfo.MakeByteStream(ref stream, ref pos);
			// All option slots go out, used or not; optionSlotCount tells how many are open.
			for (int i = 0; i < SIZE_DEFINE.MAX_ITEM_OPTION_COUNT; i++)
				option[i].MakeByteStream(ref stream, ref pos);
			CONVERT_DATA.ByteToStream(ref stream, ref pos, optionSlotCount);
			transcendInfo.MakeByteStream(ref stream, ref pos);
			CONVERT_DATA.ByteToStream(ref stream, ref pos, skillLevel);
			CONVERT_DATA.UShortToStream(ref stream, ref pos, skill1Point);
			CONVERT_DATA.UShortToStream(ref stream, ref pos, skill2Point);
			CONVERT_DATA.UShortToStream(ref stream, ref pos, skill3Point);
			CONVERT_DATA.ByteToStream(ref stream, ref pos, itemLock);
		}

		public void ParseByteStream(ref byte[] stream, ref int pos)
		{
			CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref itemId);
			CONVERT_DATA.StreamToSByte(ref stream, ref pos, ref inventoryIndex);
			CONVERT_DATA.StreamToByte(ref stream, ref pos, ref equipPos);
			CONVERT_DATA.StreamToByte(ref stream, ref pos, ref itemRank);
			enchantInfo.ParseByteStream(ref stream, ref pos);
			for (int i = 0; i < SIZE_DEFINE.MAX_ITEM_OPTION_COUNT; i++)
				option[i].ParseByteStream(ref stream, ref pos);
			CONVERT_DATA.StreamToByte(ref stream, ref pos, ref optionSlotCount);
			transcendInfo.ParseByteStream(ref stream, ref pos);
			CONVERT_DATA.StreamToByte(ref stream, ref pos, ref skillLevel);
			CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref skill1Point);
			CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref skill2Point);
			CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref skill3Point);
			CONVERT_DATA.StreamToByte(ref stream, ref pos, ref itemLock);
		}
	}
}
