/*
 * Decodes the event bar answer in one fixed sequence: ack and err, a fixed-size event type buffer,
 * start and end timestamps, progress and final step, five step goals, five reward-taken flags,
 * then two type, value and count rewards per step. Every read shares pos, so the field order here
 * must match the sender's layout exactly; moving or dropping one line shifts every later field.
 * Any exception stops parsing and is reported with code 22335, and fields past the failure point
 * keep their earlier values.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Answer with the event bar: its kind (ASCII text), period, progress, the five step goals and which
	/// are rewarded, and the two rewards of each step.
	/// </summary>
	public class sGAME_ANS_EVENTBAR_INFO : AsyncSocketClass
	{
		public byte ack;
		public ushort err;
		/// <summary>
		/// Holds raw bytes, not a string; its length is MAX_EVNETBARTYPE_SIZE, set in the
		/// constructor and passed again as the read length.
		/// </summary>
		public byte[] eventType;
		public DBTIMESTAMP sDate;
		public DBTIMESTAMP eDate;
		public int progressValue;
		public int finalStep;
		/// <summary>
		/// Goals for steps one to five; each pairs by number with a stepNRewardComplete flag and
		/// the two rewards named _StepN.
		/// </summary>
		public int step1;
		public int step2;
		public int step3;
		public int step4;
		public int step5;
		/// <summary>
		/// One byte per step, read as a block after all five goals and before any reward, in step
		/// order.
		/// </summary>
		public byte step1RewardComplete;
		public byte step2RewardComplete;
		public byte step3RewardComplete;
		public byte step4RewardComplete;
		public byte step5RewardComplete;
		/// <summary>
		/// Reward fields follow one pattern: rewardTypeK_StepN is a byte, while rewardValueK_StepN
		/// and rewardCountK_StepN are ints, K being the first or second reward of step N.
		/// </summary>
		public byte rewardType1_Step1;
		public int rewardValue1_Step1;
		public int rewardCount1_Step1;
		public byte rewardType2_Step1;
		public int rewardValue2_Step1;
		public int rewardCount2_Step1;
		public byte rewardType1_Step2;
		public int rewardValue1_Step2;
		public int rewardCount1_Step2;
		public byte rewardType2_Step2;
		public int rewardValue2_Step2;
		public int rewardCount2_Step2;
		public byte rewardType1_Step3;
		public int rewardValue1_Step3;
		public int rewardCount1_Step3;
		public byte rewardType2_Step3;
		public int rewardValue2_Step3;
		public int rewardCount2_Step3;
		public byte rewardType1_Step4;
		public int rewardValue1_Step4;
		public int rewardCount1_Step4;
		public byte rewardType2_Step4;
		public int rewardValue2_Step4;
		public int rewardCount2_Step4;
		public byte rewardType1_Step5;
		public int rewardValue1_Step5;
		public int rewardCount1_Step5;
		public byte rewardType2_Step5;
		public int rewardValue2_Step5;
		public int rewardCount2_Step5;

		public sGAME_ANS_EVENTBAR_INFO(AsyncSocketErrorEventHandler handler)
		{
			// The buffer is sized once here; StreamToMultiByte later reads into it with the same
			// constant, so the two must change together.
			eventType = new byte[SIZE_DEFINE.MAX_EVNETBARTYPE_SIZE];
			sDate = new DBTIMESTAMP();
			eDate = new DBTIMESTAMP();
			OnError += handler;
		}

		public void ParseByteStream(ref byte[] stream)
		{
			int pos = 0;

			try
			{
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref ack);
				CONVERT_DATA.StreamToUShort(ref stream, ref pos, ref err);
				// The read length is the constant, not a value taken from the stream, so the
				// stream must carry that many bytes here however short the text is.
				CONVERT_DATA.StreamToMultiByte(ref stream, ref pos, ref eventType, SIZE_DEFINE.MAX_EVNETBARTYPE_SIZE);
				// Each timestamp parses itself from the shared position and leaves pos after its
				// own bytes for the next read.
				sDate.ParseByteStream(ref stream, ref pos);
				eDate.ParseByteStream(ref stream, ref pos);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref progressValue);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref finalStep);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref step1);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref step2);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref step3);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref step4);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref step5);
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref step1RewardComplete);
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref step2RewardComplete);
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref step3RewardComplete);
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref step4RewardComplete);
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref step5RewardComplete);
				// Each step carries two rewards: type, value and count.
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref rewardType1_Step1);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref rewardValue1_Step1);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref rewardCount1_Step1);
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref rewardType2_Step1);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref rewardValue2_Step1);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref rewardCount2_Step1);
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref rewardType1_Step2);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref rewardValue1_Step2);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref rewardCount1_Step2);
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref rewardType2_Step2);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref rewardValue2_Step2);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref rewardCount2_Step2);
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref rewardType1_Step3);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref rewardValue1_Step3);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref rewardCount1_Step3);
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref rewardType2_Step3);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref rewardValue2_Step3);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref rewardCount2_Step3);
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref rewardType1_Step4);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref rewardValue1_Step4);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref rewardCount1_Step4);
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref rewardType2_Step4);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref rewardValue2_Step4);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref rewardCount2_Step4);
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref rewardType1_Step5);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref rewardValue1_Step5);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref rewardCount1_Step5);
				CONVERT_DATA.StreamToByte(ref stream, ref pos, ref rewardType2_Step5);
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref rewardValue2_Step5);
				// The second reward of step five is the last field; nothing in the stream beyond
				// it is read.
				CONVERT_DATA.StreamToInt(ref stream, ref pos, ref rewardCount2_Step5);
			}
			catch (Exception ex)
			{
				// The exception text and object go along with the code to ErrorOccured, and the
				// method returns without rethrowing.
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(22335, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
