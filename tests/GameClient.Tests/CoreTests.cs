/*
 * Exercises client helpers one at a time: delegate lists, the city table, the resource-list XML
 * (edit, write, re-read, binary round trip), XML and tab-separated table loading, vector and
 * binary helpers, hashing, XOR and AES, LZ4 packing, JSON packs with an MD5 check, and guide
 * progress sent to a local server. Several tests touch process-wide state (XmlMgr.Instance,
 * OverwriteManager.dictVerifyCache, GameData.DataLayer.Instance, GameData.ManagerLayer.Instance,
 * RpcNet.Instance), so each one clears or swaps that state before use and resets or restores it
 * afterwards. Tests that rewrite data files work on TestData.Copy() or a fresh temp folder, never
 * on the repository's data/ folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using Game.Pack;
using Xunit;

namespace GameClient.Tests
{
    public class CoreTests
    {
        // The repository's data/ folder, without the trailing '/' (XmlMgr adds its own).
        static string DataRoot()
        {
            return TestData.Root.TrimEnd('/');
        }

        static string NewTempDir()
        {
            // Builds a unique path from a GUID in "N" form (32 hex digits, no dashes) and turns
            // backslashes into '/', so callers can append "/" + a relative path and get one kind
            // of separator on every platform. The folder itself is not created here.
            return Path.Combine(Path.GetTempPath(), "coretests-" + Guid.NewGuid().ToString("N")).Replace('\\', '/');
        }

        [Fact]
        public void LSDelegate_InvokesInAddOrder_AndRemoves()
        {
            List<string> calls = new List<string>();
            Action<int> a = n => calls.Add("a" + n);
            Action<int> b = n => calls.Add("b" + n);
            Action<int> c = n => calls.Add("c" + n);
            // Starting from null means the first += must accept a null LSDelegate and give back a
            // usable one; the test only passes if it does.
            LSDelegate<int> d = null;
            d += a;
            d += b;
            d += c;
            d.Invoke(1);
            d -= b;
            // A new lambda is a different delegate instance, so it matches no entry; removing it
            // has to leave the list as it is rather than throw.
            d -= (Action<int>)(n => calls.Add("never added"));
            d.Invoke(2);
            // Traced: the first Invoke runs a, b, c in the order they were added (a1, b1, c1);
            // with b removed, the second runs only a and c (a2, c2).
            Assert.Equal(new[] { "a1", "b1", "c1", "a2", "c2" }, calls);
        }

        [Fact]
        public void LSDelegate_RemovingTheFirstKeepsTheRest()
        {
            int hits = 0;
            Action first = () => hits += 100;
            Action second = () => hits += 1;
            LSDelegate d = null;
            d += first;
            d += second;
            // The weights make the outcome unambiguous: 1 means only second ran, 100 would mean
            // the wrong entry was dropped, and 101 would mean nothing was removed.
            d -= first;
            d.Invoke();
            Assert.Equal(1, hits);
        }

        [Fact]
        public void ChinaCity_FindsEveryJiangxiCityByKey()
        {
            ChinaCity cities = ChinaCity.instance;
            int jx = cities.getProvinceIdx_Name("江西");
            Assert.Equal("赣州", cities.getCityName_Key(jx, 362101));
            // Every index is checked both ways: the key stored at index i must lead back to the
            // name stored at index i.
            for (int i = 0; i < cities.getCityCount(jx); i++)
                Assert.Equal(cities.getCityName_idx(jx, i), cities.getCityName_Key(jx, cities.getCityKey_idx(jx, i)));
            // A key missing from the province's list gives ChinaCity.None instead of throwing.
            Assert.Equal(ChinaCity.None, cities.getCityName_Key(jx, 360201));
        }

        [Fact]
        public void ResourceList_BundleAdded_WrittenIntoNewFolder_ReadsBack()
        {
            // empty() is called before the load and again at the end, so this test's added bundle
            // stays out of the shared XmlMgr.Instance for other tests.
            XmlMgr.empty();
            Assert.True(XmlMgr.Instance.LoadAllXmls(DataRoot()));
            XplResourselistOriginal.StructResourselistOriginal set = XmlMgr.Instance.g_oXplResourselistOriginal.m_hXplResourselistOriginal["Common"];
            int before = set.m_oBundles.Count;
            XplResourselistOriginal.StructResourselistOriginal.Bundle bundle = new XplResourselistOriginal.StructResourselistOriginal.Bundle();
            set.AddBundle(bundle);
            // The attribute is set only after AddBundle, yet the written file must contain it;
            // this shows the element placed in set.xmlDoc is the same node the Bundle holds.
            bundle.elementNode.SetAttribute("id", "added");

            string root = NewTempDir();
            XmlMgr.WriteXml(root + "/" + XplResourselistOriginal.m_srcPath, set.xmlDoc);

            string text = File.ReadAllText(root + "/" + XplResourselistOriginal.m_srcPath);
            Assert.Contains("<Bundle id=\"added\"/>", text);
            // 0xEF is the first byte of a UTF-8 byte order mark, so the file must be written
            // without one.
            Assert.NotEqual(0xEF, File.ReadAllBytes(root + "/" + XplResourselistOriginal.m_srcPath)[0]);
            XplResourselistOriginal reread = new XplResourselistOriginal();
            reread.init(root);
            reread.LoadFromFile();
            List<XplResourselistOriginal.StructResourselistOriginal.Bundle> bundles = reread.m_hXplResourselistOriginal["Common"].m_oBundles;
            Assert.Equal(before + 1, bundles.Count);
            // The added bundle is read back last, at index before, after all the bundles that were
            // already in the set.
            Assert.Equal("added", bundles[before].m_strid);
            Directory.Delete(root, true);
            XmlMgr.empty();
        }

        [Fact]
        public void ResourceList_RemoveBundle_DropsThatBundlesElement_PastComments()
        {
            string root = NewTempDir();
            // File.WriteAllText does not create missing directories, so the subfolder is made
            // before the file is written.
            Directory.CreateDirectory(root + "/Common");
            File.WriteAllText(root + "/" + XplResourselistOriginal.m_srcPath,
                "<Resourselist><Common><!-- ui --><Bundle id=\"a\"/><Bundle id=\"b\"/><Bundle id=\"c\"/></Common></Resourselist>");
            XplResourselistOriginal list = new XplResourselistOriginal();
            list.init(root);
            list.LoadFromFile();
            XplResourselistOriginal.StructResourselistOriginal set = list.m_hXplResourselistOriginal["Common"];
            // Index 1 removes "b"; if the comment were counted as child 0, "a" would go instead.
            // Index 5 is out of range and must change nothing, without throwing.
            set.RemoveBundle(1);
            set.RemoveBundle(5);
            Assert.Equal(new[] { "a", "c" }, set.m_oBundles.Select(b => b.m_strid));
            // Both the in-memory list and the XML element are checked, so the two must stay in
            // step after each removal.
            Assert.Equal(new[] { "a", "c" }, set.elementNode.SelectNodes("Bundle").Cast<XmlElement>().Select(e => e.GetAttribute("id")));
            Directory.Delete(root, true);
        }

        [Fact]
        public void ResourceList_SerializeDeserialize_KeepsSetsAndBundles()
        {
            XplResourselistOriginal list = new XplResourselistOriginal();
            list.init(DataRoot());
            list.LoadFromFile();
            MemoryStream ms = new MemoryStream();
            list.Serialize(new BinaryWriter(ms));
            ms.Position = 0;
            XplResourselistOriginal copy = new XplResourselistOriginal();
            copy.Deserialize(new BinaryReader(ms));

            Assert.Equal(list.m_hXplResourselistOriginal.Keys, copy.m_hXplResourselistOriginal.Keys);
            XplResourselistOriginal.StructResourselistOriginal.Bundle a = list.m_hXplResourselistOriginal["Common"].m_oBundles[0];
            XplResourselistOriginal.StructResourselistOriginal.Bundle b = copy.m_hXplResourselistOriginal["Common"].m_oBundles[0];
            Assert.Equal(new object[] { a.m_strid, a.m_bpreload, a.m_strfile, a.m_strname }, new object[] { b.m_strid, b.m_bpreload, b.m_strfile, b.m_strname });
            // The reader must stop exactly at the end of what Serialize wrote; a short or long
            // read would leave Position somewhere other than Length.
            Assert.Equal(ms.Length, ms.Position);
        }

        [Fact]
        public void MissileLaunch_EachEntryParsedUnderItsTemplateId()
        {
            // TestData.Copy() returns a writable copy whose path ends in '/', so m_srcPath is
            // appended directly here and the slash is trimmed before LoadAllXmls.
            string root = TestData.Copy();
            File.WriteAllText(root + GameData.XplMissileLaunch.m_srcPath, "<MissileLaunch><Missile TemplateID=\"7001\" Kind=\"Arrow\" AutoLaunche=\"1\"/>"
                + "<Missile TemplateID=\"7002\" Kind=\"Bomb\" AutoLaunche=\"0\"/></MissileLaunch>");
            XmlMgr.empty();
            Assert.True(XmlMgr.Instance.LoadAllXmls(root.TrimEnd('/')));
            Dictionary<string, GameData.XplMissileLaunch.StructMissileLaunch> launches = XmlMgr.Instance.g_oXplMissileLaunch.m_hXplMissileLaunch;
            Assert.Equal(new[] { "7001", "7002" }, launches.Keys);
            // AutoLaunche "1" and "0" come back as true and false, and TemplateID as an int, while
            // the dictionary key stays the attribute's text.
            Assert.Equal(new object[] { 7001, "Arrow", true }, new object[] { launches["7001"].m_nTemplateID, launches["7001"].m_strKind, launches["7001"].m_bAutoLaunche });
            Assert.Equal(new object[] { 7002, "Bomb", false }, new object[] { launches["7002"].m_nTemplateID, launches["7002"].m_strKind, launches["7002"].m_bAutoLaunche });
            XmlMgr.empty();
        }

        [Fact]
        public void Overwrite_VerifyResultHoldsTheFrameAndEachPath()
        {
            // dictVerifyCache is static, so it is cleared both before and after the test to keep
            // other pushes out of the result.
            OverwriteManager.dictVerifyCache.Clear();
            OverwriteManager.PushErrorOverwrite("hero.hp", "100", "90");
            OverwriteManager.PushErrorOverwrite("hero.pos.x", "5", "6");
            string result = OverwriteManager.GetVerifyResult(42);
            OverwriteManager.dictVerifyCache.Clear();
            Assert.Contains("frame:42", result);
            // Each pushed path appears as "path obj:value, other:value", alongside "frame:" plus
            // the frame number passed in.
            Assert.Contains("hero.hp obj:100, other:90", result);
            Assert.Contains("hero.pos.x obj:5, other:6", result);
        }

        [Fact]
        public void Club_RefusesAMemberAlreadyIn_AndRemovingOneDropsTheCount()
        {
            Game.Data.ClubDef.Club club = Game.Data.ClubDef.Club.CreateClub("club", "notice", 10);
            Assert.True(club.AddPlayer(1));
            Assert.True(club.AddPlayer(2));
            Assert.False(club.AddPlayer(1));
            Assert.True(club.RemovePlayer(1));
            Assert.False(club.RemovePlayer(1));
            // Traced: players 1 and 2 join, adding 1 again is refused, 1 is removed once (the
            // second remove is refused), so only player 2 is counted.
            Assert.Equal(1, club.mancnt);
        }

        [Fact]
        public void LSDefineBridge_ScalesVectorText()
        {
            // Surrounding quotes are stripped and each component is multiplied by LS_COORD_SCALE:
            // 1.5 becomes 15000 and -0.5 becomes -5000, so the assertion implies a scale of 10000.
            Assert.Equal("15000,0,-5000", LSDefineBridge.Vector3_To_StrVector3("\"1.5,0,-0.5\"", LSDefineBridge.LS_COORD_SCALE));
            // Text with only two components gives "0,0,0" rather than a partly filled vector.
            Assert.Equal("0,0,0", LSDefineBridge.Vector3_To_StrVector3("1,2", LSDefineBridge.LS_COORD_SCALE));
        }

        [Fact]
        public void LSBinaryHelper_VectorsRoundTrip()
        {
            LSVector v = new LSVector();
            v.x = 1; v.y = -2; v.z = 300000;
            LSVector2 v2 = new LSVector2();
            v2.x = 5; v2.y = -6;
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);
            LSBinaryHelper.Write(bw, v);
            LSBinaryHelper.WriteLSVector2(bw, v2);
            // Five components (three from LSVector, two from LSVector2) in 20 bytes means each is
            // written as 4 bytes, although they are read back and compared as long.
            Assert.Equal(20, ms.Length);
            ms.Position = 0;
            BinaryReader br = new BinaryReader(ms);
            LSVector r = LSBinaryHelper.ReadLSVector(br);
            LSVector2 r2 = LSBinaryHelper.ReadLSVector2(br);
            Assert.Equal(new long[] { 1, -2, 300000, 5, -6 }, new long[] { r.x, r.y, r.z, r2.x, r2.y });
        }

        [Fact]
        public void Md5GivesTheKnownDigest_AndXorTwiceGivesTheTextBack()
        {
            Assert.Equal("900150983CD24FB0D6963F7D28E17F72", EncryptUtil.MD5Encrypt("abc"));
            byte[] once = EncryptUtil.SimpleXor("guide 42", "key");
            // XOR with a repeated key, applied twice, gives the input back. Every byte here is
            // below 0x80 and so is every XOR result, which lets the UTF-8 decode on the next line
            // round-trip the bytes without loss.
            Assert.NotEqual(Encoding.UTF8.GetBytes("guide 42"), once);
            Assert.Equal(Encoding.UTF8.GetBytes("guide 42"), EncryptUtil.SimpleXor(Encoding.UTF8.GetString(once), "key"));
        }

        [Fact]
        public void Aes_DefaultBlockRoundTrips()
        {
            string key = "0123456789abcdef0123456789abcdef";
            byte[] cipher = EncryptUtil.Encrypt_AES(key, "进度 guide 42");
            // The default cipher comes out in 32-byte blocks. The 15-byte UTF-8 text pads to 32,
            // and a full 16-byte text also gives 32, not 48.
            Assert.Equal(0, cipher.Length % 32);
            Assert.Equal("进度 guide 42", EncryptUtil.Decrypt_AES(key, cipher));
            Assert.Equal(32, EncryptUtil.Encrypt_AES(key, "sixteen bytes!!!").Length);
        }

        [Fact]
        public void Aes_128BitBlockIsPlainAes()
        {
            string key = "0123456789abcdef";
            byte[] cipher = EncryptUtil.Encrypt_AES(key, "hello", blockSize: 128);
            // With blockSize 128 and a 16-byte key, the 5-byte "hello" pads to a single 16-byte
            // block.
            Assert.Equal(16, cipher.Length);
            Assert.Equal("hello", EncryptUtil.Decrypt_AES(key, cipher, blockSize: 128));
        }

        [Fact]
        public void Lz4_RoundTrips()
        {
            // 200 copies of a 27-character string give 5400 bytes of highly repetitive input, so
            // the packed form must come out smaller.
            byte[] input = Encoding.UTF8.GetBytes(string.Concat(Enumerable.Repeat("lock-step frame 0123456789 ", 200)));
            byte[] packed = LZ4Compress.Compress(input);
            Assert.True(packed.Length < input.Length);
            byte[] buffer = new byte[input.Length + 100];
            // The buffer is 100 bytes larger than needed; Decompress returns the real decoded
            // length rather than the buffer size.
            int n = LZ4Compress.Decompress(packed, buffer);
            Assert.Equal(input.Length, n);
            Assert.Equal(input, buffer.Take(n).ToArray());
        }

        [Fact]
        public void Lz4_BufferTooSmallOrEmptyGivesNoData()
        {
            byte[] input = Encoding.UTF8.GetBytes(string.Concat(Enumerable.Repeat("abcdefgh", 100)));
            byte[] packed = LZ4Compress.Compress(input);
            // 800 bytes of input cannot fit in 10, so the result must be zero or negative. Empty
            // packed data gives exactly 0.
            Assert.True(LZ4Compress.Decompress(packed, new byte[10]) <= 0);
            Assert.Equal(0, LZ4Compress.Decompress(new byte[0], new byte[10]));
        }

        /// <summary>
        /// TestHead derives from PackHead so it can be passed where JsonPack expects a pack head;
        /// its fields and TestBody's are public for the JSON round trip.
        /// </summary>
        public class TestHead : PackHead
        {
            public int code;
            public string userid;
        }

        public class TestBody
        {
            public int roomid;
            public string name;
        }

        [Fact]
        public void JsonPack_PackAndUnpack_WithMd5()
        {
            TestHead head = new TestHead { code = GamePackAgreement.InGameInfo, userid = "u1" };
            string pack = JsonPack.GetJsonByPack(head, new TestBody { roomid = 7, name = "桌子" }, true);

            TestHead h;
            TestBody body;
            Assert.True(JsonPack.GetPackByJson(pack, out h, out body, true));
            Assert.Equal(GamePackAgreement.InGameInfo, h.code);
            Assert.Equal("u1", h.userid);
            Assert.Equal(7, body.roomid);
            Assert.Equal("桌子", body.name);

            // The base64 form is unpacked in two steps: GetPackBase64Head fills the head and
            // returns the body text, which GetPackData then decodes separately.
            string body64 = JsonPack.GetPackBase64Head(JsonPack.GetJsonByPackBase64(head, body, true), out h, true);
            Assert.Equal(7, JsonPack.GetPackData<TestBody>(body64).roomid);
        }

        [Fact]
        public void JsonPack_TamperedPackFailsMd5()
        {
            string pack = JsonPack.GetJsonByPack(new TestHead { code = 1 }, new TestBody { roomid = 7 }, true);
            // The replacement assumes the packed JSON writes "roomid":7 with no space. Changing
            // only the body text must break the MD5 check for a full unpack and for a head-only
            // read.
            string tampered = pack.Replace("\"roomid\":7", "\"roomid\":8");
            TestHead h;
            TestBody body;
            Assert.False(JsonPack.GetPackByJson(tampered, out h, out body, true));
            Assert.Null(JsonPack.GetPackHead(tampered, out h, true));
        }

        [Fact]
        public void SevenDaysLogin_RowsBecomeRewardDaysAndTheTableIsReleased()
        {
            string copy = TestData.Copy();
            // The table file holds its name on the first line, tab-separated column names on the
            // second, then one row per day. A Reward is a '|'-separated list of id;count pairs.
            File.WriteAllText(copy + "tbdata/table/sevendayslogin.txt", "TblSevenDaysLogin\nID\tReward\tRewardIsUseSprite\tAtlas\tSprite\tItemDesc\n"
                + "1\t1001;5|1002;2\t0\tatlas_day\tday1\tfirst day\n"
                + "2\t1003;1\t1\t0\t0\tsecond day\n");
            Assert.True(TestData.LoadTables(copy));
            GameData.DataLayer before = GameData.DataLayer.Instance;
            // A new DataLayer is built after LoadTables, so it picks up the rewritten table. The
            // previous instance is restored in finally even if an assertion fails.
            GameData.DataLayer.Instance = new GameData.DataLayer();
            try
            {
                Dictionary<int, JalreRia.SevenDaysLoginRewardData> days = GameData.DataLayer.Instance.sevenDaysLoginData.mSevenDaysRewardData;
                Assert.Equal(2, days.Count);
                Assert.Equal(new[] { 1001, 1002 }, days[1].rewardLst.Select(i => i.m_nItemID));
                Assert.Equal(new long[] { 5, 2 }, days[1].rewardLst.Select(i => i.count));
                Assert.True(days[1].bIsUseSprite);
                Assert.False(days[2].bIsUseSprite);
                Assert.Equal("day1", days[1].sprite);
                // Once the reward data is built, the raw table on tablemgr is released to null.
                Assert.Null(tablemgr.Instance.g_oTblSevenDaysLogin);
            }
            finally
            {
                GameData.DataLayer.Instance = before;
            }
        }

        // The device's network as RpcNet.SafeSend sees it.
        private class Reachable : AbstractUtils
        {
            public override bool IsNetworkReachable()
            {
                return true;
            }
        }

        [Fact]
        public void Guide_FinishedSerialIsReportedToTheServerAndReadBack()
        {
            string copy = TestData.Copy();
            File.WriteAllText(copy + "tbdata/table/guideserial.txt", "TblGuideSerial\nid\tname\tpriority\tCondition\tPreSerialId\tMutexGuideId\tCount\tSkip\tException\tKeyStep\tGuide_Mode\tCopyId\n"
                + "3\tbag\t1\t0\t0\t0\t1\t0\t0\t0\t0\t0\n");
            File.WriteAllText(copy + "tbdata/table/land/guidestep.txt", "TblGuideStep\nid\tSerialId\tname\teventid\tguidetype\thandletype\tuichild\tuichildpos\tUIContent\tSoundGuide\tdyuiscrollviewevent\tdyuikey\tdyuichild\tchildUIType\tduration\twaitTime\tUnlockNewFuncParam\n"
                + "31\t3\topen\t7\t1\t0\t0\t0\ttext\t0\t0\t0\t0\t0\t0\t0\t0\n"
                + "32\t3\tclose\t8\t1\t0\t0\t0\ttext\t0\t0\t0\t0\t0\t0\t0\t0\n");
            Assert.True(TestData.LoadTables(copy));
            GameData.DataLayer dataBefore = GameData.DataLayer.Instance;
            GameData.ManagerLayer managerBefore = GameData.ManagerLayer.Instance;
            GameData.DataLayer.Instance = new GameData.DataLayer();
            GameData.ManagerLayer.Instance = new GameData.ManagerLayer(null, new Reachable());
            // Port 0 lets the operating system pick a free port; the client then connects to the
            // port the server reports.
            GameServer.Server server = new GameServer.Server(0);
            GateConnection gate = null;
            try
            {
                GameData.GuideSerialData serial = GameData.DataLayer.Instance.guideNewData.GetGuideSerialStepDataById(3);
                gate = GateConnection.Start("127.0.0.1", server.Port, 1);
                // Pump keeps calling until the condition holds, so the session has to be up before
                // any guide step is sent.
                Assert.True(TestData.Pump(() => gate.IsConnectTown()), "no session");

                LSGuideManager guide = new LSGuideManager();
                guide.SetMessenger(Global.Messenger);
                List<bool> starts = new List<bool>();
                guide.OnStartGuide = starts.Add;
                guide.StartGuide(serial.stepList[0]);
                // Finishing only the first of serial 3's two steps leaves the finish count at 0
                // and the forced guide still active.
                guide.FinishGuideStep(serial.stepList[0]);
                Assert.Equal(0, serial.nowFinishCount);
                Assert.True(guide.isInForceGuide);
                guide.FinishGuideStep(serial.stepList[1]);
                Assert.Equal(1, serial.nowFinishCount);
                // OnStartGuide is called with true when the guide starts and with false once the
                // last step ends it.
                Assert.Equal(new[] { true, false }, starts);
                // Step 32 is the last row of serial 3, so it is reported as the final step.
                Assert.Equal(32, guide.GetFinalGuideStepID(3));

                // The local count is dropped; the server's record brings it back.
                guide.GMResetGuideSerial(3);
                guide.InitGuideInfo();
                // The count comes back only once the server's reply arrives, so it is pumped for
                // rather than checked at once.
                Assert.True(TestData.Pump(() => serial.nowFinishCount == 1), "guide progress not read back");
            }
            finally
            {
                // Teardown closes the client first, then releases RpcNet and stops the server, and
                // only then restores the two singletons swapped in above.
                if (gate != null)
                    gate.Finalized();
                RpcNet.Instance.ReleaseInstance();
                server.Stop();
                GameData.DataLayer.Instance = dataBefore;
                GameData.ManagerLayer.Instance = managerBefore;
            }
        }
    }
}
