// Stand-in for the game servers: the mailbox. The box holds the mails of the answers' mailbox row (OPEN_MAILBOX:
// ack, err, count, then each mail's fixed-size summary, the mail's id first); a mail deleted or whose attachment
// is taken leaves it, and that answer gives the count of mails left, as the client reads it.
using System;
using System.Collections.Generic;

namespace GameServer
{
    public static class Mail
    {
        const int OPEN_MAILBOX = 21195, DELETE_MAIL = 21197, RECV_MAILITEM = 21198;
        const int ANS_OPEN_MAILBOX = 22206, ANS_DELETE_MAIL = 22208, ANS_RECV_MAILITEM = 22209;
        // a mail's summary (TINYMAILINFO): id, type, read, attachment, period, send and valid dates
        const int MAIL = 8 + 1 + 1 + 1 + 4 + 16 + 16;
        static readonly List<long> s_Gone = new List<long>();

        // The answer of a mailbox request, or false for another request.
        public static bool Answer(Dictionary<int, Answers.Entry> table, int id, byte[] req, out int answer, out byte[] payload)
        {
            answer = 0;
            payload = null;
            if (id != OPEN_MAILBOX && id != DELETE_MAIL && id != RECV_MAILITEM) return false;
            byte[] row = table[OPEN_MAILBOX].Head;
            int count = row.Length > 3 ? row[3] : 0;
            byte[] box = new byte[4 + count * MAIL];
            Array.Copy(row, box, Math.Min(row.Length, box.Length));
            if (id != OPEN_MAILBOX) s_Gone.Add((long)BitConverter.ToDouble(req, 0));
            Writer mails = new Writer();
            int left = 0;
            for (int at = 4; at < box.Length; at += MAIL)
            {
                if (s_Gone.Contains(BitConverter.ToInt64(box, at))) continue;
                mails.Bytes(box[at..(at + MAIL)], MAIL);
                left++;
            }
            Writer w = new Writer().U8(1).U16(0).U8(left);
            if (id == OPEN_MAILBOX) { answer = ANS_OPEN_MAILBOX; w.Bytes(mails.ToArray(), left * MAIL); }
            else if (id == DELETE_MAIL) answer = ANS_DELETE_MAIL;
            else { answer = ANS_RECV_MAILITEM; w.U8(req[8]); }
            payload = w.ToArray();
            return true;
        }
    }
}
