/*
 * Defines the Grand Champion record types that response messages fill from a received byte stream.
 * Each record reads its fields in declaration order through CONVERT_DATA and shares the caller's
 * stream and pos by reference. A record therefore starts where the previous field or record
 * stopped, and it leaves pos at its own end for whatever follows. None of these methods catch
 * exceptions, so a short or malformed stream surfaces in the calling message's catch block, which
 * reports it through ErrorOccured. The rank records size their arrays in the constructor so that
 * parsing writes into them in place.
 */
namespace NetMessage
{
	public class GRAND_CHAMPION_GAMEINFO {

		public int grandChampionId;
		public int matchIndex;
		public int tournamentId;
		public byte teePosition;


		/// <summary>
		/// Reads three ints and then one byte. Changing this order or any field's type shifts every
		/// value read after this record in the enclosing message.
		/// </summary>
		public virtual void ParseByteStream( ref byte[] stream, ref int pos)
		{
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref this.grandChampionId);
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref this.matchIndex);
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref this.tournamentId);
			CONVERT_DATA.StreamToByte(ref stream, ref pos, ref this.teePosition);
		}
	}

	public class GRAND_CHAMPION_ROOM_INFO {

		public ushort tournamentIndex;
		public int channelIndex;
		public int roomIndex;

		
		/// <summary>
		/// Reads the ushort first and then the two ints. The room-info response depends on this
		/// exact sequence.
		/// </summary>
		public virtual void ParseByteStream( ref byte[] stream, ref int pos)
		{
			CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref this.tournamentIndex);
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref this.channelIndex);
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref this.roomIndex);
		}
	}

	public class GRANDCHAMPION_ROUND {

		public int matchIndex;
		public int tournamentId;
		public byte teePosition;
		public int score;
		public int trycount;
		public int recvReward;


		/// <summary>
		/// Reads the byte teePosition between the int fields. This record is parsed once per array
		/// slot, so its width is multiplied across the whole round list.
		/// </summary>
		public virtual void ParseByteStream( ref byte[] stream, ref int pos)
		{
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref this.matchIndex);
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref this.tournamentId);
			CONVERT_DATA.StreamToByte(ref stream, ref pos, ref this.teePosition);
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref this.score);
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref this.trycount);
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref this.recvReward);
		}
	}

	public class GRANDCHAMPION_PERSONAL_RANK {

		public int reserveRank;
		public int finalRank;

		/// <summary>
		/// Reads the two ints in field order, reserveRank before finalRank.
		/// </summary>
		public virtual void ParseByteStream( ref byte[] stream, ref int pos)
		{
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref this.reserveRank);
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref this.finalRank);
		}
	}

	public class GRANDCHAMPION_RESERVE_RANK {

		public long hubUniqueId;
		public char[] loginId;
		public byte level;
		public byte grade;
		public int iconId;
		public int rank;
		public int totalScore;
		public int[] roundScore;

		/// <summary>
		/// Allocates loginId here so ParseByteStream can fill it in place rather than creating a
		/// new array.
		/// </summary>
		public GRANDCHAMPION_RESERVE_RANK() {
			loginId = new char[Define.dUSER_ID_LEN];
			System.Array.Clear( loginId, 0, Define.dUSER_ID_LEN );

			// roundScore gets MAX_GRANDCHAMPION_ROUND_COUNT - 1 slots, one fewer than the round
			// arrays in the info and state messages. For example, with a count of 4 it holds 3
			// scores, and the parse loop below reads exactly 3 ints.
			roundScore = new int[Define.MAX_GRANDCHAMPION_ROUND_COUNT - 1];
			System.Array.Clear( roundScore, 0, Define.MAX_GRANDCHAMPION_ROUND_COUNT - 1 );
		}

		public virtual void ParseByteStream( ref byte[] stream, ref int pos)
		{
			CONVERT_DATA.StreamToLong(ref stream, ref pos, ref this.hubUniqueId);
			// Reads dUSER_ID_LEN characters into the array allocated in the constructor.
			CONVERT_DATA.StreamToChar(ref stream, ref pos, ref this.loginId, Define.dUSER_ID_LEN);
			CONVERT_DATA.StreamToByte(ref stream, ref pos, ref this.level);
			CONVERT_DATA.StreamToByte(ref stream, ref pos, ref this.grade);
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref this.iconId);
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref this.rank);
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref this.totalScore);
			// This loop bound must stay equal to the array length set in the constructor. If it
			// grew past that length, the indexer would throw, and the calling message's catch
			// would report the failure.
			for(int i=0; i<(Define.MAX_GRANDCHAMPION_ROUND_COUNT - 1); ++i){
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref this.roundScore[i]);
			}
		}
	}

	public class GRANDCHAMPION_FINAL_RANK {

		public long hubUniqueId;
		public char[] loginId;
		public byte level;
		public byte grade;
		public int iconId;
		public int rank;
		public int score;

		/// <summary>
		/// Preallocates loginId for in-place filling. Unlike the reserve record, this record
		/// carries a single score and no per-round array.
		/// </summary>
		public GRANDCHAMPION_FINAL_RANK() {
			loginId = new char[Define.dUSER_ID_LEN];
			System.Array.Clear( loginId, 0, Define.dUSER_ID_LEN );
		}

		public virtual void ParseByteStream( ref byte[] stream, ref int pos)
		{
			CONVERT_DATA.StreamToLong(ref stream, ref pos, ref this.hubUniqueId);
			CONVERT_DATA.StreamToChar(ref stream, ref pos, ref this.loginId, Define.dUSER_ID_LEN);
			CONVERT_DATA.StreamToByte(ref stream, ref pos, ref this.level);
			CONVERT_DATA.StreamToByte(ref stream, ref pos, ref this.grade);
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref this.iconId);
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref this.rank);
			CONVERT_DATA.StreamToInt(ref stream, ref pos, ref this.score);
		}
	}
}
