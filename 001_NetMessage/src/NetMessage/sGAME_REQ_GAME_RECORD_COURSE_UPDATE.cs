/*
 * Saves one course record on the server. The COURSE_RECORD created in the constructor serializes
 * itself into the buffer, and the resulting pos is sent as the body length under id 21353.
 * Failures go to ErrorOccured.
 */
using System;
using Interface;

namespace NetMessage
{
	/// <summary>
	/// Saves the record of one course on the server.
	/// </summary>
	public class sGAME_REQ_GAME_RECORD_COURSE_UPDATE : AsyncSocketClass
	{
		/// <summary>
		/// Created by the constructor; the caller fills its fields before MakeByteStream.
		/// </summary>
		public COURSE_RECORD gameRecordCourse;

		public sGAME_REQ_GAME_RECORD_COURSE_UPDATE(AsyncSocketErrorEventHandler handler)
		{
			gameRecordCourse = new COURSE_RECORD();
			OnError += handler;
		}

		public void MakeByteStream(CClient client)
		{
			byte[] stream = new byte[10240];
			int pos = 0;
			Array.Clear(stream, 0, 10240);

			try
			{
				// The record writes its own fields and advances pos, so the body layout is defined
				// by COURSE_RECORD.
				gameRecordCourse.MakeByteStream(ref stream, ref pos);

				if (!client.Send(20000, pos, 21353, stream))
					throw new Exception(CONVERT_DATA.STR_MAKEBYTESTREAM_ERROR);
			}
			catch (Exception ex)
			{
				AsyncSocketErrorEventArgs e = new AsyncSocketErrorEventArgs(21353, ex.ToString(), ex);
				ErrorOccured(e);
			}
		}
	}
}
