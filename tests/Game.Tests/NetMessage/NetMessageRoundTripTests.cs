/*
 * Round-trips game messages three ways: requests written through a connected CClient and read as
 * frames by WireServer, answers parsed from byte images built with a BinaryWriter, and structs
 * written and read by their own MakeByteStream and ParseByteStream. Request checks look at the
 * message id the server reads and at the exact payload bytes. Answer and struct checks look at
 * each field read back, and the list answer also checks that its entry count sets the array
 * length.
 */
using System;
using System.IO;
using Game.Tests.Network;
using Interface;
using NetMessage;
using Xunit;

namespace Game.Tests.NetMessageTests
{
    /// <summary>
    /// Round trips of the in-game, item and event messages: requests through CClient to a
    /// server-side reader, answers from server bytes, structs through their own writer and reader.
    /// </summary>
    public class NetMessageRoundTripTests
    {
        /// <summary>Bytes as the server would put them in an answer, padded like CClient's 10240-byte buffer.</summary>
        static byte[] Answer(Action<BinaryWriter> write)
        {
            // The writer's bytes are copied into a zeroed 10240-byte array, so any byte past what
            // the test wrote reads as zero.
            MemoryStream ms = new MemoryStream();
            write(new BinaryWriter(ms));
            byte[] data = new byte[10240];
            Buffer.BlockCopy(ms.ToArray(), 0, data, 0, (int)ms.Length);
            return data;
        }

        static BinaryReader Reader(WireServer.ClientFrame frame)
        {
            // Each request payload is read only after its frame has passed the MD5 check.
            Assert.True(frame.Md5Ok);
            return new BinaryReader(new MemoryStream(frame.Payload));
        }

        [Fact]
        public void Requests_reach_the_server_with_their_id_and_fields()
        {
            using (WireServer server = new WireServer())
            {
                CClient client = new CClient();
                Assert.True(client.Connect(20000, "127.0.0.1", server.Port));
                server.Accept();
                // the client sends once its connect has completed
                ClientFramingTests.WaitFor(client, p => p.MSGID == (short)eINTERFACE.CONNECT);
                // Enchant request, id 21368: five one-byte fields in order, where the sbyte -1
                // goes out as 0xFF.
                sGAME_REQ_CORVER_ENCHANT_RANK enchant = new sGAME_REQ_CORVER_ENCHANT_RANK(null);
                enchant.enchantMode = (byte)2;
                enchant.enchantItemInvenIndex = (sbyte)7;
                enchant.recipeItemInvenIndex = (sbyte)-1;
                enchant.saleItemInvenIndex = (sbyte)3;
                enchant.successUpItemInvenIndex = (sbyte)4;
                enchant.MakeByteStream(client);

                WireServer.ClientFrame frame = server.ReadUntil(21368);
                Assert.Equal(new byte[] { 2, 7, 0xFF, 3, 4 }, frame.Payload);

                sGAME_REQ_SINGLE_GAME_START start = new sGAME_REQ_SINGLE_GAME_START(null);
                start.Tournament_Index = 1203;
                start.RoundIdx = (byte)2;
                start.questId = 45;
                start.MakeByteStream(client);

                frame = server.ReadUntil(21261);
                BinaryReader r = Reader(frame);
                Assert.Equal(1203, r.ReadInt32());
                Assert.Equal(2, r.ReadByte());
                Assert.Equal(45, r.ReadInt32());
                // The reader stopping exactly at the payload's end shows the start request carries
                // only int, byte, int: 9 bytes.
                Assert.Equal(frame.Payload.Length, (int)r.BaseStream.Position);

                sGAME_REQ_CLUB_BUY buy = new sGAME_REQ_CLUB_BUY(null);
                buy.moneyType = (byte)1;
                buy.count = (byte)1;
                buy.shopId[0] = 90017;
                buy.MakeByteStream(client);

                // The club buy payload is two bytes, money type and count, followed by ten 4-byte
                // shop id slots, which gives the 42 bytes checked below.
                frame = server.ReadUntil(21109);
                r = Reader(frame);
                Assert.Equal(1, r.ReadByte());
                Assert.Equal(1, r.ReadByte());
                Assert.Equal(90017, r.ReadInt32());
                // The other goods slots go out empty.
                Assert.Equal(2 + 4 * 10, frame.Payload.Length);
            }
        }

        [Fact]
        public void Answers_read_back_what_the_server_writes()
        {
            // The won item is put into the answer by CHANCEITEM's own writer, so the answer's
            // reader has to step over exactly those bytes to reach the fields after it.
            CHANCEITEM won = new CHANCEITEM();
            won.itemId = 52001;
            won.itemRank = (byte)3;
            won.itemCount = (ushort)2;
            byte[] data = Answer(w =>
            {
                // Ack 1 and a zero ushort open the answer, then two bytes and the int money 340.
                w.Write((byte)1); w.Write((ushort)0);
                w.Write((byte)0); w.Write((byte)1); w.Write(340);
                byte[] buf = new byte[10240];
                int pos = 0;
                won.MakeByteStream(ref buf, ref pos);
                w.Write(buf, 0, pos);
                // After the item come inventory index 5, rest count 9, fever point 77 and fever
                // count 2; reading each of them correctly proves the item took as many bytes as it
                // wrote.
                w.Write((sbyte)5); w.Write((ushort)9);
                w.Write(77); w.Write((byte)2);
            });
            sGAME_ANS_CHANCESHOP chance = new sGAME_ANS_CHANCESHOP(null);
            chance.ParseByteStream(ref data);
            Assert.Equal(1, (int)chance.ack);
            Assert.Equal(340, chance.money);
            Assert.Equal(52001, chance.chanceItem.itemId);
            Assert.Equal(3, (int)chance.chanceItem.itemRank);
            Assert.Equal(5, (int)chance.consumeUseItemInvenIndex);
            Assert.Equal(9, (int)chance.consumeUseItemRestCount);
            Assert.Equal(77, chance.feverPoint);
            Assert.Equal(2, (int)chance.feverCount);

            data = Answer(w =>
            {
                // Unique id 12, then four bytes of which the second is the start hole 8 and the
                // fourth the cup 3, then wind power 250 and direction -90 as shorts, and three
                // position ids.
                w.Write((ushort)12); w.Write((byte)4); w.Write((byte)8); w.Write((byte)1); w.Write((byte)3);
                w.Write((short)250); w.Write((short)-90);
                w.Write(101); w.Write(102); w.Write(103);
            });
            sGAME_NOT_GAME_HOLE_LOADING_INFO loading = new sGAME_NOT_GAME_HOLE_LOADING_INFO(null);
            loading.ParseByteStream(ref data);
            Assert.Equal(12, (int)loading.uniqueId);
            Assert.Equal(8, (int)loading.startHoleIndex);
            Assert.Equal(3, (int)loading.envHolecupIndex);
            Assert.Equal(250, (int)loading.envWindPower);
            Assert.Equal(-90, (int)loading.envWindDirection);
            Assert.Equal(new[] { 101, 102, 103 }, loading.positionIdSet);
        }

        [Fact]
        public void Structs_read_back_what_they_write()
        {
            // A cover item with every field set to a distinct value, including the nested
            // transcend info and the 0xFF equip slot.
            CORVERITEM cover = new CORVERITEM();
            cover.itemId = (ushort)3101;
            cover.inventoryIndex = (sbyte)12;
            cover.equipPos = (byte)0xFF;
            cover.itemRank = (byte)5;
            cover.optionSlotCount = (byte)2;
            cover.transcendInfo.transcendGrade = (byte)3;
            cover.transcendInfo.transcendStat = 12345;
            cover.transcendInfo.transcendBonus = 1.5f;
            cover.skillLevel = (byte)2;
            cover.skill3Point = (ushort)40;
            cover.itemLock = (byte)1;

            // The copy constructor goes through the same writer and reader.
            CORVERITEM copy = new CORVERITEM(cover);
            // Changed after copying: the copy still reads rank 5, so it holds its own values.
            cover.itemRank = (byte)6;
            Assert.Equal(3101, (int)copy.itemId);
            Assert.Equal(12, (int)copy.inventoryIndex);
            Assert.Equal(0xFF, (int)copy.equipPos);
            Assert.Equal(5, (int)copy.itemRank);
            Assert.Equal(2, (int)copy.optionSlotCount);
            Assert.Equal(3, (int)copy.transcendInfo.transcendGrade);
            Assert.Equal(12345, copy.transcendInfo.transcendStat);
            Assert.Equal(1.5f, copy.transcendInfo.transcendBonus);
            Assert.Equal(2, (int)copy.skillLevel);
            Assert.Equal(40, (int)copy.skill3Point);
            Assert.Equal(1, (int)copy.itemLock);

            // Only historyInfo[0] is filled, with historyCount 1.
            GAMEHISTORY_INFO history = new GAMEHISTORY_INFO();
            history.uniqueId = (ushort)7;
            history.shotCount = (byte)2;
            history.posX = 10.5f;
            history.totalCompensation = 30f;
            history.historyCount = (byte)1;
            history.historyInfo[0].holeIDX = (byte)4;
            history.historyInfo[0].score = (short)-1;
            history.historyInfo[0].currHoleWin = true;
            byte[] buf = new byte[10240];
            int pos = 0;
            history.MakeByteStream(ref buf, ref pos);
            int written = pos;
            GAMEHISTORY_INFO back = new GAMEHISTORY_INFO();
            pos = 0;
            back.ParseByteStream(ref buf, ref pos);
            // The read position equals the written one, so the writer and reader agree on the
            // struct's length.
            Assert.Equal(written, pos);
            Assert.Equal(7, (int)back.uniqueId);
            Assert.Equal(2, (int)back.shotCount);
            Assert.Equal(10.5f, back.posX);
            Assert.Equal(30f, back.totalCompensation);
            Assert.Equal(1, (int)back.historyCount);
            Assert.Equal(4, (int)back.historyInfo[0].holeIDX);
            Assert.Equal(-1, (int)back.historyInfo[0].score);
            Assert.True(back.historyInfo[0].currHoleWin);
        }

        [Fact]
        public void A_list_answer_holds_as_many_entries_as_its_count()
        {
            byte[] data = Answer(w =>
            {
                // Ack and a zero ushort, mission id 31, reward id 5001, then the count 3 and three
                // entries of ushort id, int progress and byte state.
                w.Write((byte)1); w.Write((ushort)0);
                w.Write((ushort)31); w.Write(5001);
                w.Write((byte)3);
                for (int i = 0; i < 3; i++)
                {
                    // Entry i is id 100 + i, progress 10 * i and state 1, except the last, whose
                    // state is 2, so entry 2 reads 102, 20, 2.
                    w.Write((ushort)(100 + i)); w.Write(i * 10); w.Write((byte)(i == 2 ? 2 : 1));
                }
            });
            sGAME_ANS_DAILY_MISSION_INFO info = new sGAME_ANS_DAILY_MISSION_INFO(null);
            info.ParseByteStream(ref data);
            Assert.Equal(31, (int)info.missionId);
            Assert.Equal(5001, info.rewardId);
            // The array holds exactly the 3 entries the count gave.
            Assert.Equal(3, info.missionInfos.Length);
            Assert.Equal(102, (int)info.missionInfos[2].missionId);
            Assert.Equal(20, info.missionInfos[2].progress);
            Assert.Equal(2, (int)info.missionInfos[2].state);
            Assert.Equal(1, (int)info.missionInfos[0].state);
        }
    }
}
