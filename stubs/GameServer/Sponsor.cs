// Stand-in for the game servers: the sponsor contract, made with the sponsor and the missions the request asks for;
// the sponsors on offer stay those the answers' SPONSOR2_INFO lists. No game rules.
using System.Collections.Generic;

namespace GameServer
{
    public static class Sponsor
    {
        public const int CONTRACT = 21439, ANS_CONTRACT = 22454;
        // SPONSOR2_INFO's answer: ack, err, state and its contract (sponsor, three missions), then the sponsors on offer
        const int INFO = 21438, OFFER = 1 + 2 + 1 + 4 * 4;

        // The contract: the request's sponsor and missions, and the sponsors on offer.
        public static byte[] Contract(Dictionary<int, Answers.Entry> table, byte[] req)
        {
            Writer w = new Writer().U8(1).U16(0).Bytes(req, 4 * 4);
            Answers.Entry info;
            if (table.TryGetValue(INFO, out info) && info.Head.Length > OFFER)
                w.Bytes(info.Head[OFFER..], info.Head.Length - OFFER);
            return w.ToArray();
        }
    }
}
