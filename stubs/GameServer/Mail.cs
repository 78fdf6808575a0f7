// Stand-in for the game servers: the mailbox. The box holds the mails of the answers' mailbox row (OPEN_MAILBOX:
// ack, err, count, then each mail's fixed-size summary, the mail's id first); a mail deleted or whose attachment
// is taken leaves it, and that answer gives the count of mails left, as the client reads it. A mail sent (SEND_MAIL) to
// a player the stand-in knows (Friends.cs) is kept, the newest first, and SEND_MAIL_INFO answers the page asked of
// them (three a page) with their count; a mail to an unknown name is refused (err 1).
using System;
using System.Collections.Generic;

namespace GameServer
{
    public static class Mail
    {
        const int OPEN_MAILBOX = 21195, DELETE_MAIL = 21197, RECV_MAILITEM = 21198, SEND_MAIL = 21199, SEND_MAIL_INFO = 21583;
        const int ANS_OPEN_MAILBOX = 22206, ANS_DELETE_MAIL = 22208, ANS_RECV_MAILITEM = 22209, ANS_SEND_MAIL = 22210, ANS_SEND_MAIL_INFO = 22597;
        // a mail's summary (TINYMAILINFO): id, type, read, attachment, period, send and valid dates
        const int MAIL = 8 + 1 + 1 + 1 + 4 + 16 + 16;
        // a sent mail (SENDMAILINFO): id, the recipient's uid and name (23 chars), text (200 chars), send date, attachment
        const int SENT = 8 + 8 + 46 + 400 + 16 + 3;
        static readonly List<long> s_Gone = new List<long>();
        static readonly List<byte[]> s_Sent = new List<byte[]>();

        // The answer of a mailbox request, or false for another request.
        public static bool Answer(Settings settings, Dictionary<int, Answers.Entry> table, int id, byte[] req, out int answer, out byte[] payload)
        {
            answer = 0;
            payload = null;
            if (id == SEND_MAIL)
            {
                // the request: the recipient's name (32 chars), the text (200 chars); no attachment
                answer = ANS_SEND_MAIL;
                byte[] to = Friends.Player(table, Answers.ReadChars(req, 0, 32));
                if (to != null)
                    s_Sent.Insert(0, new Writer().I64(BitConverter.DoubleToInt64Bits(s_Sent.Count + 1)).Bytes(to, 54).Bytes(req[64..], 400).Time(settings.Now).Zero(3).ToArray());
                payload = to == null ? new Writer().U8(0).U16(1).ToArray() : new Writer().U8(1).U16(0).ToArray();
                return true;
            }
            if (id == SEND_MAIL_INFO)
            {
                answer = ANS_SEND_MAIL_INFO;
                int first = BitConverter.ToInt32(req, 0) * 3;
                Writer sent = new Writer().U8(1).U16(0).U8(s_Sent.Count);
                for (int i = first; i < first + 3; i++)
                    sent.Bytes(i < s_Sent.Count ? s_Sent[i] : new byte[0], SENT);
                payload = sent.ToArray();
                return true;
            }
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
