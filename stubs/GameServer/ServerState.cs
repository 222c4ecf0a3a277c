// Stand-in for the game's server: the accounts it keeps (one per openid) and the answer to every
// client request of src/RPC.cs, computed from the request, the account and the data tables.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using HotUpdateScripts;
using Nino.Serialization;
using Sproto;
using SprotoType;
using UnityEngine;
using YooAsset;

namespace GameServerStandIn
{
    #region Settings (server.json)
    public class ServerConfig
    {
        public int Port = 20100;
        public int WebPort = 20101;
        public long WorshipGold = 8888;
        public string QrcodeUrl = "";
        public StartState Start = new StartState();
        public List<RedeemCode> RedeemCodes = new List<RedeemCode>();

        public static readonly JsonSerializerOptions Json = new JsonSerializerOptions
        {
            IncludeFields = true,
            PropertyNamingPolicy = JsonNamingPolicy.SnakeCaseLower,
            ReadCommentHandling = JsonCommentHandling.Skip,
            AllowTrailingCommas = true,
        };

        /// <summary> The given file, else server.json beside the program (the build copies it there). </summary>
        public static ServerConfig Load(string path = null)
        {
            path ??= Path.Combine(AppContext.BaseDirectory, "server.json");
            return JsonSerializer.Deserialize<ServerConfig>(File.ReadAllText(path), Json);
        }
    }

    public class StartState
    {
        public long Gold;
        public int GirlFriend;
        public long EarnLvl, AutoEarnLvl, IncomeLvl, SecretaryMqLvl;
        public int LikabilityLvl, AutoExpLvl, IfVideo;
        public long OfflineSecondsAgo;
        public List<ItemCount> Items = new List<ItemCount>();
        public List<GirlStart> Girlfriends = new List<GirlStart>();
        public List<LevelStart> Secretaries = new List<LevelStart>();
        public List<int> Guides = new List<int>();
    }

    public class ItemCount { public int Id; public long Num; }
    public class GirlStart { public int Id; public long Lvl = 1; public long Exp; }
    public class LevelStart { public int Id; public long Lvl = 1; }
    public class RedeemCode { public string Code; public List<ItemCount> Items = new List<ItemCount>(); }
    #endregion

    #region Tables (assets/table, beside the program: each read as its table manager reads it)
    public class ServerTables
    {
        public List<TItemData> Item;
        public List<TChangeClothesData> Clothes;
        public List<TClothingTurntableData> Turntable;
        public List<TExerciseData> Exercise;
        public List<TGFInfoData> GFInfo;
        public List<TGoodOpinionData> GoodOpinion;
        public List<TMainGameplayData> MainGameplay;
        public List<TRoleUpgradeData> RoleUpgrade;
        public List<TRoleLevelData> RoleLevel;
        public List<TTaskData> Task;
        public List<TSecretaryData> Secretary;
        public List<TSecretaryRankData> SecretaryRank;
        public List<TLevelOfAgreementData> Agreement;
        public List<TStockMarketData> Stock;
        public List<TOnlineRewardsData> OnlineRewards;
        public List<TTimelimitedTaskData> TimeTask;
        public List<TChatData> Chat;
        public List<TRoleInfoData> RoleInfo;
        public List<TRankArgsData> RankArgs;

        public ServerTables()
        {
            Item = Load<TItemData, TItemDataManager>();
            Clothes = Load<TChangeClothesData, TChangeClothesDataManager>();
            Turntable = Load<TClothingTurntableData, TClothingTurntableDataManager>();
            Exercise = Load<TExerciseData, TExerciseDataManager>();
            GFInfo = Load<TGFInfoData, TGFInfoDataManager>();
            GoodOpinion = Load<TGoodOpinionData, TGoodOpinionDataManager>();
            MainGameplay = Load<TMainGameplayData, TMainGameplayDataManager>();
            RoleUpgrade = Load<TRoleUpgradeData, TRoleUpgradeDataManager>();
            RoleLevel = Load<TRoleLevelData, TRoleLevelDataManager>();
            Task = Load<TTaskData, TTaskDataManager>();
            Secretary = Load<TSecretaryData, TSecretaryDataManager>();
            SecretaryRank = Load<TSecretaryRankData, TSecretaryRankDataManager>();
            Agreement = Load<TLevelOfAgreementData, TLevelOfAgreementDataManager>();
            Stock = Load<TStockMarketData, TStockMarketDataManager>();
            OnlineRewards = Load<TOnlineRewardsData, TOnlineRewardsDataManager>();
            TimeTask = Load<TTimelimitedTaskData, TTimelimitedTaskDataManager>();
            Chat = Load<TChatData, TChatDataManager>();
            RoleInfo = Load<TRoleInfoData, TRoleInfoDataManager>();
            RankArgs = Load<TRankArgsData, TRankArgsDataManager>();
        }

        /// <summary> The rows of the manager's table file, YooAssets.RootPath/TablePath()/TableName(), as TNinoManager.LoadAsync reads them. </summary>
        private static List<T> Load<T, TManager>() where T : class, INinoItem where TManager : TNinoManager<T, TManager>, new()
        {
            var manager = new TManager();
            string path = Path.Combine(YooAssets.RootPath, manager.TablePath(), manager.TableName());
            if (!File.Exists(path))
            {
                Console.WriteLine($"[server] table missing: {manager.TableName()}");
                return new List<T>();
            }
            return Deserializer.Deserialize<List<T>>(File.ReadAllBytes(path)) ?? new List<T>();
        }
    }
    #endregion

    #region Account state
    public class Account
    {
        public string OpenId, Token, AccountId, Nickname;
        public long Gold, EarnLvl, AutoEarnLvl, IncomeLvl, SecretaryMqLvl, CurrentTimes = 1, LastLogout;
        public int GirlFriend, LikabilityLvl, AutoExpLvl, IfVideo;
        public SortedDictionary<int, long> Items = new SortedDictionary<int, long>();
        public List<Girl> Girls = new List<Girl>();                                       // in unlock order
        public SortedDictionary<int, long> Secretaries = new SortedDictionary<int, long>(); // id -> lvl
        public SortedDictionary<int, Stock> Stocks = new SortedDictionary<int, Stock>();     // stock id -> holding
        public List<long> Guides = new List<long>();
        public SortedDictionary<long, CommonTask> Tasks = new SortedDictionary<long, CommonTask>();
        public SortedDictionary<long, TimeTask> TimeTasks = new SortedDictionary<long, TimeTask>();
        public long OnlineSeconds, OnlineReportTime;
        public SortedSet<long> OnlineClaimed = new SortedSet<long>();
        public long FlWatchCount, FlDiscount, ZqWatchCount;
        public HashSet<string> UsedCodes = new HashSet<string>();
        public HashSet<long> Worshipped = new HashSet<long>();                               // rank_type * 10 + index
        public string WorshipDay = "";

        public Girl GetGirl(long id)
        {
            return Girls.Find(g => g.Id == id);
        }
    }

    public class Girl
    {
        public int Id;
        public long Lvl = 1, Exp, CreateTime, GiftTimes, WeekExp, ExpTime;
        public string WeekKey = "";
        public SortedDictionary<int, Cap> Caps = new SortedDictionary<int, Cap>();          // exercise type -> value
        public SortedDictionary<int, Clo> Clothes = new SortedDictionary<int, Clo>();       // clothes id -> state
        public SortedDictionary<long, long> PrizeDraw = new SortedDictionary<long, long>(); // drawn slot -> status
        public long[] Profile = new long[5];                                                // career, birthday, hw, measurements, hobby
        public SortedDictionary<long, long> ClipTimes = new SortedDictionary<long, long>();
        public List<long> ChatShown = new List<long>();
        public List<long> ChatNotRead = new List<long>();
    }

    public class Cap { public long Num, BeginTime; }
    public class Clo { public long Status, Num; }    // status 1 owned, 2 worn
    public class Stock { public long Gold, BuyTime; }
    public class CommonTask { public long Status; public SortedDictionary<long, string> Conds = new SortedDictionary<long, string>(); }
    public class TimeTask { public long Status, EndTime; }
    #endregion

    /// <summary> A request the account's state refuses; answered with this error code. </summary>
    public class Refused : Exception
    {
        public readonly ERROR_CODE Code;
        public Refused(ERROR_CODE code) : base(code.ToString()) { Code = code; }
    }

    /// <summary> The handlers, one per C2S tag, over the accounts kept in memory. </summary>
    public class ServerLogic
    {
        private const int GoldId = 1;
        private const int UniversalFragment = 48;
        private const int MaxAutoExpLvl = 50;

        public readonly ServerConfig Config;
        public readonly ServerTables Tables;
        public readonly Dictionary<string, Account> Accounts = new Dictionary<string, Account>();
        private readonly Dictionary<int, Func<ClientSession, SprotoTypeBase, SprotoTypeBase>> _handlers = new Dictionary<int, Func<ClientSession, SprotoTypeBase, SprotoTypeBase>>();
        private int _nextAccountId = 10001;

        public static long Now => DateTimeOffset.UtcNow.ToUnixTimeSeconds();

        public ServerLogic(ServerConfig config, ServerTables tables)
        {
            Config = config;
            Tables = tables;
            RegisterHandlers();
        }

        public SprotoTypeBase Handle(ClientSession s, int tag, SprotoTypeBase req)
        {
            if (req == null || !_handlers.TryGetValue(tag, out Func<ClientSession, SprotoTypeBase, SprotoTypeBase> handler))
            {
                throw new Refused(ERROR_CODE.PARAM_ERROR);
            }
            if (tag >= 100 && tag != C2SProtocol.login.Tag && s.Account == null)
            {
                throw new Refused(ERROR_CODE.NOT_LOGIN);
            }
            return handler(s, req);
        }

        public void Logout(ClientSession s)
        {
            if (s.Account != null)
            {
                s.Account.LastLogout = Now;
            }
        }

        private void On<TReq>(int tag, Func<ClientSession, TReq, SprotoTypeBase> handler) where TReq : SprotoTypeBase
        {
            _handlers[tag] = (s, req) => handler(s, (TReq)req);
        }

        private static void Check(bool ok, ERROR_CODE code)
        {
            if (!ok)
            {
                throw new Refused(code);
            }
        }

        private static long ToLong(string s)
        {
            return long.TryParse(s, out long v) ? v : 0;
        }

        #region Account creation and the pushes
        private Account NewAccount(string openId, string token, string accountId)
        {
            StartState st = Config.Start;
            var a = new Account
            {
                OpenId = openId, Token = token, AccountId = accountId, Nickname = "玩家" + accountId,
                Gold = st.Gold, GirlFriend = st.GirlFriend, EarnLvl = st.EarnLvl, AutoEarnLvl = st.AutoEarnLvl,
                IncomeLvl = st.IncomeLvl, SecretaryMqLvl = st.SecretaryMqLvl, LikabilityLvl = st.LikabilityLvl,
                AutoExpLvl = st.AutoExpLvl, IfVideo = st.IfVideo, LastLogout = Now - st.OfflineSecondsAgo,
            };
            foreach (ItemCount it in st.Items)
            {
                a.Items[it.Id] = it.Num;
            }
            foreach (GirlStart g in st.Girlfriends)
            {
                Girl girl = AddGirl(a, g.Id);
                girl.Lvl = g.Lvl;
                girl.Exp = g.Exp;
            }
            if (a.GirlFriend == 0 && a.Girls.Count > 0)
            {
                a.GirlFriend = a.Girls[0].Id;
            }
            foreach (LevelStart sec in st.Secretaries)
            {
                a.Secretaries[sec.Id] = sec.Lvl;
            }
            a.Guides.AddRange(st.Guides.Select(i => (long)i));
            return a;
        }

        private Girl AddGirl(Account a, int id)
        {
            long created = Math.Max(Now, a.Girls.Count == 0 ? 0 : a.Girls.Max(g => g.CreateTime) + 1);
            var girl = new Girl { Id = id, CreateTime = created };
            foreach (TExerciseData ex in Tables.Exercise)
            {
                girl.Caps[ex.Type] = new Cap();
            }
            foreach (TChangeClothesData c in Tables.Clothes.Where(c => c.CorrespondID == id && c.UnlockingCondition == 0))
            {
                girl.Clothes[c.Id] = new Clo { Status = girl.Clothes.Count == 0 ? 2 : 1 };
            }
            a.Girls.Add(girl);
            return girl;
        }

        private static void PushGold(ClientSession s, long change)
        {
            var info = new currency_info { id = GoldId, change = change.ToString(), quantity = s.Account.Gold.ToString() };
            s.Push(S2CProtocol.sync_game_currency.Tag, new sync_game_currency.request { uid = s.Account.AccountId, infos = new List<currency_info> { info } });
        }

        private static void AddGold(ClientSession s, long change)
        {
            s.Account.Gold += change;
            PushGold(s, change);
        }

        /// <summary> Adds (or takes, when negative) an item; gold goes to sync_game_currency, the rest to backpack_change. </summary>
        private static void AddItem(ClientSession s, int id, long change)
        {
            if (id == GoldId)
            {
                AddGold(s, change);
                return;
            }
            Account a = s.Account;
            a.Items.TryGetValue(id, out long num);
            a.Items[id] = num + change;
            var p = new c_prop { id = id, quantity = a.Items[id].ToString(), change = change.ToString() };
            s.Push(S2CProtocol.backpack_change.Tag, new backpack_change.request { props = new List<c_prop> { p } });
        }

        private static long ItemNum(Account a, int id)
        {
            if (id == GoldId)
            {
                return a.Gold;
            }
            return a.Items.TryGetValue(id, out long n) ? n : 0;
        }

        private bool IsItem(long id)
        {
            return Tables.Item.Exists(i => i.Id == id);
        }

        /// <summary> The login's user_info: PlayerModel's UserData as JSON. </summary>
        private static string UserInfoJson(Account a)
        {
            return JsonUtility.ToJson(new UserData
            {
                girl_friend = a.GirlFriend, account_id = a.AccountId, uid = a.AccountId, gold = a.Gold,
                earn_lvl = a.EarnLvl, auto_earn_lvl = a.AutoEarnLvl, income_lvl = a.IncomeLvl,
                secretary_mq_lvl = a.SecretaryMqLvl, likability_lvl = a.LikabilityLvl, offline_time = a.LastLogout,
                auto_exp_lvl = a.AutoExpLvl, if_video = a.IfVideo, unionid = "",
            });
        }
        #endregion

        #region Girlfriend rules shared with the client (PlayerModel, TaskModel)
        /// <summary> The girl's row of TRoleUpgradeData for a level: rows of RoleIndex = her place among the owned girls, by level. </summary>
        private TRoleUpgradeData UpgradeRow(Account a, Girl g, long lvl)
        {
            int index = a.Girls.IndexOf(g) + 1;
            var rows = Tables.RoleUpgrade.Where(r => r.RoleIndex == index).OrderBy(r => r.Leved).ToList();
            return lvl >= 1 && lvl <= rows.Count ? rows[(int)lvl - 1] : null;
        }

        private TRoleLevelData RoleLevelRow(Girl g, long lvl)
        {
            var rows = Tables.RoleLevel.Where(r => r.RoleId == g.Id).OrderBy(r => r.Rolelv).ToList();
            return lvl >= 1 && lvl <= rows.Count ? rows[(int)lvl - 1] : null;
        }

        private static long CapNum(Girl g, int type)
        {
            return g.Caps.TryGetValue(type, out Cap c) ? c.Num : 0;
        }

        /// <summary> TaskModel.IsUpgradeTaskComplete for the level after the girl's, but for the heart value: the client
        /// asks for the level as soon as its own count is reached and sends the taps 0.5 s later (PlayerModel.AddFrdExp). </summary>
        private bool UpgradeTasksDone(Account a, Girl g, TRoleUpgradeData up, TRoleLevelData rl)
        {
            TTaskData t = Tables.Task.Find(x => x.Id == rl.TaskId) ?? new TTaskData();
            return a.EarnLvl >= up.MakeMoneyLv && a.Secretaries.Count >= up.FemaleConfidant
                && a.LikabilityLvl >= up.LikabilityLv && g.GiftTimes >= t.SendGift
                && CapNum(g, 1) >= t.Appearance && CapNum(g, 2) >= t.Emotion && CapNum(g, 3) >= t.Strength
                && CapNum(g, 4) >= t.Patience && CapNum(g, 5) >= t.Love;
        }

        private static string WeekKey()
        {
            DateTime d = DateTime.Today;
            return d.AddDays(-(((int)d.DayOfWeek + 6) % 7)).ToString("yyyyMMdd");
        }

        private static void AddExp(Girl g, long add)
        {
            if (g.WeekKey != WeekKey())
            {
                g.WeekKey = WeekKey();
                g.WeekExp = 0;
            }
            g.Exp += add;
            g.WeekExp += add;
            g.ExpTime = Now;
        }

        private static frd_info FrdInfo(Girl g)
        {
            return new frd_info { id = g.Id, lvl = g.Lvl, exp = g.Exp, create_time = g.CreateTime, gift_times = g.GiftTimes };
        }

        private static frd_cap_info CapInfo(int type, Cap c)
        {
            return new frd_cap_info { id = type, num = c.Num, begin_time = c.BeginTime };
        }

        private Girl OwnedGirl(Account a, long id)
        {
            Girl g = a.GetGirl(id);
            Check(g != null, ERROR_CODE.GIRL_FRIEND_LOCKED);
            return g;
        }
        #endregion

        #region Rank
        /// <summary> The girl whose board a rank type is, and whether it is the week board. </summary>
        private (int girl, bool week) RankBoard(long rankType)
        {
            foreach (TRoleInfoData r in Tables.RoleInfo)
            {
                if (r.WeekRankType != 0 && r.WeekRankType == rankType)
                {
                    return (r.Id, true);
                }
                if (r.TotalRankType != 0 && r.TotalRankType == rankType)
                {
                    return (r.Id, false);
                }
            }
            return (0, false);
        }

        private static long Score(Girl g, bool week)
        {
            return week ? (g.WeekKey == WeekKey() ? g.WeekExp : 0) : g.Exp;
        }

        /// <summary> Every account that owns the board's girl, by score (exp with her), then by who reached it first. </summary>
        public List<rank_info> RankRows((int girl, bool week) board)
        {
            (int girlId, bool week) = board;
            TRankArgsData args = Tables.RankArgs.Find(r => (r.cycle != 0) == week);
            int max = args != null && args.rank_e > 0 ? args.rank_e : 100;
            var owners = Accounts.Values.Select(a => (a, g: a.GetGirl(girlId))).Where(x => x.g != null)
                .OrderByDescending(x => Score(x.g, week)).ThenBy(x => x.g.ExpTime).Take(max).ToList();
            var rows = new List<rank_info>();
            for (int i = 0; i < owners.Count; i++)
            {
                (Account a, Girl g) = owners[i];
                var bio = new user_bio { account_id = a.AccountId, nickname = a.Nickname, img_url = "", gold = a.Gold.ToString(), level = g.Lvl, vip = 0 };
                rows.Add(new rank_info { account_id = a.AccountId, score = Score(g, week).ToString(), rank = i + 1, user_bio = bio, time = g.ExpTime });
            }
            return rows;
        }

        private void ResetWorshipDaily(Account a)
        {
            string today = DateTime.Today.ToString("yyyyMMdd");
            if (a.WorshipDay != today)
            {
                a.WorshipDay = today;
                a.Worshipped.Clear();
            }
        }
        #endregion

        private void RegisterHandlers()
        {
            #region Connection and login
            On<handshake.request>(C2SProtocol.handshake.Tag, (s, q) => null);
            On<heartbeat.request>(C2SProtocol.heartbeat.Tag, (s, q) => new heartbeat.response());
            On<@get.request>(C2SProtocol.@get.Tag, (s, q) => new @get.response());

            On<login.request>(C2SProtocol.login.Tag, (s, q) =>
            {
                Account a = null;
                if (!string.IsNullOrEmpty(q.openid) && Accounts.TryGetValue(q.openid, out a))
                {
                    Check(a.Token == q.token, ERROR_CODE.LOGIN_FAILED);
                }
                if (a == null)
                {
                    a = NewAccount(Guid.NewGuid().ToString("N"), Guid.NewGuid().ToString("N"), (_nextAccountId++).ToString());
                    Accounts[a.OpenId] = a;
                }
                s.Account = a;
                return new login.response { openid = a.OpenId, token = a.Token, user_info = UserInfoJson(a) };
            });

            On<gm.request>(C2SProtocol.gm.Tag, (s, q) =>
            {
                Check(q.cmd == "reborn", ERROR_CODE.PARAM_ERROR);
                Account old = s.Account;
                Account a = NewAccount(old.OpenId, old.Token, old.AccountId);
                Accounts[a.OpenId] = a;
                s.Account = a;
                PushGold(s, a.Gold - old.Gold);
                // The bag as it now is: every item whose count the reset changed.
                var props = old.Items.Keys.Union(a.Items.Keys).Where(id => ItemNum(old, id) != ItemNum(a, id))
                    .Select(id => new c_prop { id = id, quantity = ItemNum(a, id).ToString(), change = (ItemNum(a, id) - ItemNum(old, id)).ToString() }).ToList();
                if (props.Count > 0)
                {
                    s.Push(S2CProtocol.backpack_change.Tag, new backpack_change.request { props = props });
                }
                return new gm.response();
            });
            #endregion

            #region Bag and gold
            On<req_backpack_data.request>(C2SProtocol.req_backpack_data.Tag, (s, q) => new req_backpack_data.response
            {
                props = s.Account.Items.Where(kv => kv.Value > 0).Select(kv => new prop { id = kv.Key, quantity = kv.Value.ToString() }).ToList(),
            });

            On<req_add_item.request>(C2SProtocol.req_add_item.Tag, (s, q) =>
            {
                // A count of 0 changes nothing (ItemSpecialModel's coin reward can be 0).
                Check(q.item_count >= 0 && IsItem(q.item_id), ERROR_CODE.PARAM_ERROR);
                if (q.item_count > 0)
                {
                    AddItem(s, (int)q.item_id, q.item_count);
                }
                return new req_add_item.response { item_id = q.item_id, item_count = ItemNum(s.Account, (int)q.item_id).ToString() };
            });

            On<req_give_gift_frd_data.request>(C2SProtocol.req_give_gift_frd_data.Tag, (s, q) =>
            {
                Girl g = OwnedGirl(s.Account, q.frd_id);
                TItemData item = Tables.Item.Find(i => i.Id == q.item_id);
                Check(item != null && item.GFId == g.Id, ERROR_CODE.PARAM_ERROR);
                Check(ItemNum(s.Account, item.Id) >= 1, ERROR_CODE.ITEM_NOT_ENOUGH);
                AddItem(s, item.Id, -1);
                g.GiftTimes++;
                return new req_give_gift_frd_data.response { frd_id = g.Id, gift_times = g.GiftTimes, item_id = item.Id };
            });

            On<req_redemption_code.request>(C2SProtocol.req_redemption_code.Tag, (s, q) =>
            {
                string code = (q.redemption_code ?? "").Trim();
                RedeemCode rc = Config.RedeemCodes.Find(c => string.Equals(c.Code, code, StringComparison.OrdinalIgnoreCase));
                Check(rc != null, ERROR_CODE.REDEMPTION_CODE_NOT_EXIST);
                Check(s.Account.UsedCodes.Add(rc.Code), ERROR_CODE.REDEMPTION_CODE_HAVE_EXCHANGED);
                foreach (ItemCount it in rc.Items)
                {
                    AddItem(s, it.Id, it.Num);
                }
                return new req_redemption_code.response();
            });
            #endregion

            #region Girlfriends: data, level, exp, unlock, change, likability, auto exp
            On<req_frd_data.request>(C2SProtocol.req_frd_data.Tag, (s, q) => new req_frd_data.response
            {
                info = s.Account.Girls.Select(FrdInfo).ToList(),
            });

            On<req_update_frd_level.request>(C2SProtocol.req_update_frd_level.Tag, (s, q) =>
            {
                Account a = s.Account;
                Girl g = OwnedGirl(a, q.frd_id);
                Check(q.lvl == g.Lvl + 1, ERROR_CODE.PARAM_ERROR);
                TRoleUpgradeData up = UpgradeRow(a, g, q.lvl);
                TRoleLevelData rl = RoleLevelRow(g, q.lvl);
                Check(up != null && rl != null, ERROR_CODE.LEVEL_MAX);
                Check(UpgradeTasksDone(a, g, up, rl), ERROR_CODE.TASK_NOT_FINISHED);
                g.Lvl = q.lvl;
                return new req_update_frd_level.response { frd_id = g.Id, lvl = g.Lvl };
            });

            On<req_update_frd_exp.request>(C2SProtocol.req_update_frd_exp.Tag, (s, q) =>
            {
                Account a = s.Account;
                Girl g = OwnedGirl(a, q.frd_id);
                Check(q.count >= 0 && q.gold >= 0, ERROR_CODE.PARAM_ERROR);
                if (a.Gold < q.gold)
                {
                    PushGold(s, 0);
                    throw new Refused(ERROR_CODE.GOLD_NOT_ENOUGH);
                }
                // Up to the next level's heart value; past the last level there is no cap (PlayerModel.AddFrdExp).
                TRoleUpgradeData next = UpgradeRow(a, g, g.Lvl + 1);
                long add = next == null ? q.count : Math.Max(0, Math.Min(q.count, next.HeartRate - g.Exp));
                AddExp(g, add);
                if (q.gold > 0)
                {
                    AddGold(s, -q.gold);
                }
                return new req_update_frd_exp.response { frd_id = g.Id, exp = g.Exp, gold = q.gold };
            });

            On<req_unlock_frd.request>(C2SProtocol.req_unlock_frd.Tag, (s, q) =>
            {
                Account a = s.Account;
                TGFInfoData info = Tables.GFInfo.Find(x => x.Id == q.frdid);
                Check(info != null, ERROR_CODE.CONFIG_NOT_FOUND);
                Check(a.GetGirl(q.frdid) == null, ERROR_CODE.GIRL_FRIEND_UNLOCKED);
                // ChooseGirlFriendView's lock: every girl owned before her needs her unlock level.
                Check(a.Girls.All(g => g.Lvl >= info.UnlockingLevel), ERROR_CODE.LEVEL_NOT_ENOUGH);
                AddGirl(a, info.Id);
                a.GirlFriend = info.Id;
                return new req_unlock_frd.response { frd_id = info.Id };
            });

            On<req_change_frd.request>(C2SProtocol.req_change_frd.Tag, (s, q) =>
            {
                Girl g = OwnedGirl(s.Account, q.frdid);
                s.Account.GirlFriend = g.Id;
                return new req_change_frd.response { frd_id = g.Id };
            });

            On<req_up_frd_exp_data.request>(C2SProtocol.req_up_frd_exp_data.Tag, (s, q) =>
            {
                Account a = s.Account;
                Check(q.lv_count > 0, ERROR_CODE.PARAM_ERROR);
                long target = a.LikabilityLvl + q.lv_count;
                Check(Tables.GoodOpinion.Exists(r => r.Id == target), ERROR_CODE.LEVEL_MAX);
                // GoodOpinionView.CalUpgradeCost: the UpgradeCost of each level passed.
                long cost = Tables.GoodOpinion.Where(r => r.Id > a.LikabilityLvl && r.Id <= target).Sum(r => ToLong(r.UpgradeCost));
                // The view sends with too little gold only after its ad ("心动加倍") was granted: that one is free.
                if (a.Gold >= cost && cost > 0)
                {
                    AddGold(s, -cost);
                }
                a.LikabilityLvl = (int)target;
                return new req_up_frd_exp_data.response { lv_count = a.LikabilityLvl, current_times = a.CurrentTimes };
            });

            On<req_set_frd_curent_times_data.request>(C2SProtocol.req_set_frd_curent_times_data.Tag, (s, q) =>
            {
                Check(q.current_times >= 1 && q.current_times <= 100, ERROR_CODE.PARAM_ERROR);
                s.Account.CurrentTimes = q.current_times;
                return new req_set_frd_curent_times_data.response { current_times = q.current_times };
            });

            On<req_get_frd_curent_times_data.request>(C2SProtocol.req_get_frd_curent_times_data.Tag, (s, q) =>
                new req_get_frd_curent_times_data.response { current_times = s.Account.CurrentTimes });

            On<req_set_auto_exp_lvl_data.request>(C2SProtocol.req_set_auto_exp_lvl_data.Tag, (s, q) =>
            {
                Check(q.lvl <= MaxAutoExpLvl, ERROR_CODE.LEVEL_MAX);
                Check(q.lvl == s.Account.AutoExpLvl + 1, ERROR_CODE.PARAM_ERROR);
                s.Account.AutoExpLvl = (int)q.lvl;
                return new req_set_auto_exp_lvl_data.response { lvl = q.lvl };
            });
            #endregion

            #region Chat
            On<req_all_frd_chat_data.request>(C2SProtocol.req_all_frd_chat_data.Tag, (s, q) =>
            {
                var list = new List<frd_brief_info>();
                foreach (Girl g in s.Account.Girls.Where(StartChat))
                {
                    list.Add(new frd_brief_info { id = g.Id, end_chat_id = g.ChatShown[^1], has_red = g.ChatNotRead.Count > 0 ? 1 : 0 });
                }
                return new req_all_frd_chat_data.response { frd_chat_info = list };
            });

            On<req_frd_chat_data.request>(C2SProtocol.req_frd_chat_data.Tag, (s, q) =>
            {
                Girl g = OwnedGirl(s.Account, q.frd_id);
                StartChat(g);
                return new req_frd_chat_data.response { frd_id = g.Id, show_ids = g.ChatShown.ToList(), not_read_ids = g.ChatNotRead.ToList() };
            });

            On<req_show_frd_chat.request>(C2SProtocol.req_show_frd_chat.Tag, (s, q) =>
            {
                Girl g = OwnedGirl(s.Account, q.frd_id);
                StartChat(g);
                if (!g.ChatShown.Contains(q.chat_id))
                {
                    // Only a line that follows the last one shown (TChatData.NextId).
                    TChatData last = Tables.Chat.Find(c => c.Id == g.ChatShown.LastOrDefault());
                    Check(last != null && last.NextId != null && last.NextId.Contains((int)q.chat_id), ERROR_CODE.PARAM_ERROR);
                    g.ChatShown.Add(q.chat_id);
                    if (q.read == 0)
                    {
                        g.ChatNotRead.Add(q.chat_id);
                    }
                }
                return new req_show_frd_chat.response { frd_id = g.Id, chat_id = q.chat_id };
            });

            On<req_read_frd_chat.request>(C2SProtocol.req_read_frd_chat.Tag, (s, q) =>
            {
                Girl g = OwnedGirl(s.Account, q.frd_id);
                Check(g.ChatShown.Contains(q.chat_id), ERROR_CODE.PARAM_ERROR);
                long gold = 0;
                if (g.ChatNotRead.Remove(q.chat_id))
                {
                    // A red packet pays its table coins once (TChatData.AddCoin).
                    gold = Tables.Chat.Find(c => c.Id == q.chat_id)?.AddCoin ?? 0;
                    if (gold > 0)
                    {
                        AddGold(s, gold);
                    }
                }
                return new req_read_frd_chat.response { frd_id = g.Id, chat_id = q.chat_id, gold = gold };
            });
            #endregion

            #region Secretaries
            On<req_secretary_data.request>(C2SProtocol.req_secretary_data.Tag, (s, q) => new req_secretary_data.response
            {
                info = s.Account.Secretaries.Select(kv => new secretary_info { id = kv.Key, lvl = kv.Value }).ToList(),
            });

            On<req_unlock_secretary.request>(C2SProtocol.req_unlock_secretary.Tag, (s, q) =>
            {
                TSecretaryData row = Tables.Secretary.Find(r => r.Id == q.id);
                Check(row != null, ERROR_CODE.CONFIG_NOT_FOUND);
                Check(!s.Account.Secretaries.ContainsKey(row.Id), ERROR_CODE.PARAM_ERROR);
                Check(s.Account.EarnLvl >= row.UnlockLevel, ERROR_CODE.LEVEL_NOT_ENOUGH);
                s.Account.Secretaries[row.Id] = 1;
                return new req_unlock_secretary.response { id = row.Id };
            });

            On<req_update_secretary_level.request>(C2SProtocol.req_update_secretary_level.Tag, (s, q) =>
            {
                Check(s.Account.Secretaries.TryGetValue((int)q.id, out long lvl), ERROR_CODE.PARAM_ERROR);
                Check(q.lvl == lvl + 1, ERROR_CODE.PARAM_ERROR);
                // The cost is the UpgradeCost of the current level's row; a non-number there means the last level.
                TSecretaryRankData row = Tables.SecretaryRank.Find(r => r.CorrespondID == q.id && r.Level == lvl);
                long cost = 0;
                Check(row != null && long.TryParse(row.UpgradeCost, out cost), ERROR_CODE.LEVEL_MAX);
                Check(Tables.SecretaryRank.Exists(r => r.CorrespondID == q.id && r.Level == q.lvl), ERROR_CODE.LEVEL_MAX);
                Check(s.Account.Gold >= cost, ERROR_CODE.GOLD_NOT_ENOUGH);
                AddGold(s, -cost);
                s.Account.Secretaries[(int)q.id] = q.lvl;
                return new req_update_secretary_level.response { id = q.id, lvl = q.lvl, gold = cost };
            });

            On<req_update_user_secretary_mq_lvl.request>(C2SProtocol.req_update_user_secretary_mq_lvl.Tag, (s, q) =>
            {
                Check(Tables.Agreement.Exists(r => r.Leved == q.lvl), ERROR_CODE.LEVEL_MAX);
                Check(q.lvl == s.Account.SecretaryMqLvl + 1, ERROR_CODE.PARAM_ERROR);
                s.Account.SecretaryMqLvl = q.lvl;
                return new req_update_user_secretary_mq_lvl.response { lvl = q.lvl };
            });
            #endregion

            #region Make money: earn, auto earn and income levels, zq videos
            On<req_update_user_earn_lvl.request>(C2SProtocol.req_update_user_earn_lvl.Tag, (s, q) =>
            {
                Account a = s.Account;
                Check(Tables.MainGameplay.Exists(r => r.Id == q.lvl), ERROR_CODE.LEVEL_MAX);
                Check(q.lvl > a.EarnLvl && q.lvl <= a.EarnLvl + 10, ERROR_CODE.PARAM_ERROR);
                // MakeMoneyView: one level costs the UpgradeCost of the current level's row (level 0 shows row 1).
                // Several levels at once (the "MakeMoney" ad) or gold 0 (an online reward) cost nothing.
                long cost = ToLong(Tables.MainGameplay.Find(r => r.Id == Math.Max(1, a.EarnLvl))?.UpgradeCost);
                if (q.lvl == a.EarnLvl + 1 && q.gold > 0 && a.Gold >= cost)
                {
                    AddGold(s, -cost);
                }
                else
                {
                    cost = 0;
                }
                a.EarnLvl = q.lvl;
                return new req_update_user_earn_lvl.response { lvl = a.EarnLvl, gold = cost };
            });

            On<req_update_user_auto_earn_lvl.request>(C2SProtocol.req_update_user_auto_earn_lvl.Tag, (s, q) =>
            {
                Check(q.lvl >= 0, ERROR_CODE.PARAM_ERROR);
                s.Account.AutoEarnLvl = q.lvl;
                return new req_update_user_auto_earn_lvl.response { lvl = q.lvl };
            });

            On<req_update_user_income_lvl.request>(C2SProtocol.req_update_user_income_lvl.Tag, (s, q) =>
            {
                Check(q.lvl > s.Account.IncomeLvl, ERROR_CODE.PARAM_ERROR);
                s.Account.IncomeLvl = q.lvl;
                return new req_update_user_income_lvl.response { lvl = q.lvl };
            });

            On<req_get_zq_video_data.request>(C2SProtocol.req_get_zq_video_data.Tag, (s, q) =>
                new req_get_zq_video_data.response { watch_count = s.Account.ZqWatchCount });

            On<req_update_zq_video_watch_count.request>(C2SProtocol.req_update_zq_video_watch_count.Tag, (s, q) =>
            {
                Check(q.watch_count >= 0, ERROR_CODE.PARAM_ERROR);
                s.Account.ZqWatchCount = q.watch_count;
                return new req_update_zq_video_watch_count.response { watch_count = q.watch_count };
            });
            #endregion

            #region Tasks
            On<req_task_data.request>(C2SProtocol.req_task_data.Tag, (s, q) => new req_task_data.response
            {
                task_info = s.Account.Tasks.Select(kv => TaskInfo(kv.Key, kv.Value)).ToList(),
            });

            On<req_update_task_data.request>(C2SProtocol.req_update_task_data.Tag, (s, q) =>
            {
                if (!s.Account.Tasks.TryGetValue(q.task_id, out CommonTask t))
                {
                    s.Account.Tasks[q.task_id] = t = new CommonTask();
                }
                t.Conds[q.cond] = q.cond_num.ToString();
                t.Status = q.status;
                return new req_update_task_data.response { task_info = TaskInfo(q.task_id, t) };
            });

            On<req_get_time_task_data.request>(C2SProtocol.req_get_time_task_data.Tag, (s, q) => new req_get_time_task_data.response
            {
                task_data = s.Account.TimeTasks.Select(kv => new time_task_data { task_id = kv.Key, status = kv.Value.Status, end_time = kv.Value.EndTime }).ToList(),
            });

            On<req_set_time_task_data.request>(C2SProtocol.req_set_time_task_data.Tag, (s, q) =>
            {
                Account a = s.Account;
                TTimelimitedTaskData row = Tables.TimeTask.Find(r => r.Id == q.task_id);
                Check(row != null, ERROR_CODE.CONFIG_NOT_FOUND);
                a.TimeTasks.TryGetValue(q.task_id, out TimeTask t);
                if (q.status == (long)time_task_status.doing)
                {
                    // Start, or extend after the ad: ends the table's Duration from now (LimitTaskModel, LimitTaskView).
                    Check(t == null || t.Status == (long)time_task_status.doing, ERROR_CODE.PARAM_ERROR);
                    a.TimeTasks[q.task_id] = t = new TimeTask { Status = q.status, EndTime = Now + row.Duration * 60L };
                }
                else
                {
                    // Finished: the first girlfriend reached RoleLvEnd before the end time.
                    Check(q.status == (long)time_task_status.finish && t != null && t.Status == (long)time_task_status.doing, ERROR_CODE.PARAM_ERROR);
                    Girl first = a.Girls.FirstOrDefault();
                    Check(first != null && first.Lvl >= row.RoleLvEnd && Now < t.EndTime, ERROR_CODE.TASK_NOT_FINISHED);
                    t.Status = q.status;
                }
                return new req_set_time_task_data.response { task_id = q.task_id, status = t.Status, end_time = t.EndTime };
            });

            On<req_recive_time_task_reward.request>(C2SProtocol.req_recive_time_task_reward.Tag, (s, q) =>
            {
                TTimelimitedTaskData row = Tables.TimeTask.Find(r => r.Id == q.task_id);
                s.Account.TimeTasks.TryGetValue(q.task_id, out TimeTask t);
                Check(row != null && t != null, ERROR_CODE.PARAM_ERROR);
                Check(t.Status != (long)time_task_status.claim, ERROR_CODE.REWARD_HAVE_RECEIVED);
                Check(t.Status == (long)time_task_status.finish, ERROR_CODE.TASK_NOT_FINISHED);
                t.Status = (long)time_task_status.claim;
                AddItem(s, row.ItemId, row.ItemNum);
                return new req_recive_time_task_reward.response { task_id = q.task_id, status = t.Status, end_time = t.EndTime };
            });

            On<req_get_online_task_data.request>(C2SProtocol.req_get_online_task_data.Tag, (s, q) =>
            {
                s.Account.OnlineReportTime = Now;
                return new req_get_online_task_data.response
                {
                    online_time = s.Account.OnlineSeconds,
                    task_data = s.Account.OnlineClaimed.Select(id => new online_task { id = id, status = 1 }).ToList(),
                };
            });

            On<req_update_online_time.request>(C2SProtocol.req_update_online_time.Tag, (s, q) =>
            {
                // The client counts seconds from the value it was given; no more than the time that passed (plus a minute).
                Account a = s.Account;
                long bound = a.OnlineSeconds + Math.Max(0, Now - a.OnlineReportTime) + 60;
                a.OnlineSeconds = Math.Max(a.OnlineSeconds, Math.Min(q.online_time, bound));
                a.OnlineReportTime = Now;
                return new req_update_online_time.response { online_time = a.OnlineSeconds };
            });

            On<req_update_online_task.request>(C2SProtocol.req_update_online_task.Tag, (s, q) =>
            {
                Account a = s.Account;
                TOnlineRewardsData row = Tables.OnlineRewards.Find(r => r.Id == q.task_id);
                Check(row != null, ERROR_CODE.CONFIG_NOT_FOUND);
                Check(!a.OnlineClaimed.Contains(row.Id), ERROR_CODE.REWARD_HAVE_RECEIVED);
                long online = a.OnlineSeconds + Math.Min(Math.Max(0, Now - a.OnlineReportTime), 60);
                Check(online >= row.Time * 60L, ERROR_CODE.TASK_NOT_FINISHED);
                a.OnlineClaimed.Add(row.Id);
                // The reward itself is asked for by the client (ItemSpecialModel.GetReward).
                return new req_update_online_task.response { task_data = new online_task { id = row.Id, status = 1 } };
            });
            #endregion

            #region Exercise
            On<req_frd_cap_data.request>(C2SProtocol.req_frd_cap_data.Tag, (s, q) =>
            {
                Girl g = s.Account.GetGirl(q.frd_id);
                var info = g == null ? new List<frd_cap_info>() : g.Caps.Select(kv => CapInfo(kv.Key, kv.Value)).ToList();
                return new req_frd_cap_data.response { frd_id = q.frd_id, info = info };
            });

            On<req_start_frd_cap_data.request>(C2SProtocol.req_start_frd_cap_data.Tag, (s, q) =>
            {
                Girl g = OwnedGirl(s.Account, q.frd_id);
                TExerciseData ex = Tables.Exercise.Find(e => e.Type == q.cap_id);
                Check(ex != null && g.Caps.ContainsKey(ex.Type), ERROR_CODE.CONFIG_NOT_FOUND);
                Check(g.Lvl >= ex.UnlockingLevel, ERROR_CODE.LEVEL_NOT_ENOUGH);
                Cap c = g.Caps[ex.Type];
                Check(c.BeginTime == 0, ERROR_CODE.PARAM_ERROR);
                Check(s.Account.Gold >= ex.ConsumeGoldCoins, ERROR_CODE.GOLD_NOT_ENOUGH);
                c.BeginTime = Now;
                return new req_start_frd_cap_data.response { frd_id = g.Id, cap_id = ex.Type, info = CapInfo(ex.Type, c) };
            });

            On<req_update_frd_cap_data.request>(C2SProtocol.req_update_frd_cap_data.Tag, (s, q) =>
            {
                Girl g = OwnedGirl(s.Account, q.frd_id);
                TExerciseData ex = Tables.Exercise.Find(e => e.Type == q.cap_id);
                Check(ex != null && g.Caps.ContainsKey(ex.Type), ERROR_CODE.CONFIG_NOT_FOUND);
                Cap c = g.Caps[ex.Type];
                long cost = 0, add = q.num;
                if (q.gold > 0)
                {
                    // OK button: the exercise ran FinishTime minutes; pays ConsumeGoldCoins and lifts LiftingValue.
                    Check(c.BeginTime != 0 && Now >= c.BeginTime + ex.FinishTime * 60L, ERROR_CODE.TASK_NOT_FINISHED);
                    cost = ex.ConsumeGoldCoins;
                    Check(s.Account.Gold >= cost, ERROR_CODE.GOLD_NOT_ENOUGH);
                    AddGold(s, -cost);
                    add = ex.LiftingValue;
                }
                // Gold 0: finished at once through the ad ("锻炼立即完成"), or a reward of n points.
                Check(add >= 0, ERROR_CODE.PARAM_ERROR);
                c.Num += add;
                c.BeginTime = 0;
                return new req_update_frd_cap_data.response { frd_id = g.Id, cap_id = ex.Type, info = CapInfo(ex.Type, c), gold = cost };
            });
            #endregion

            #region Profile, guides, clip times
            On<req_get_frd_personal_pofile_data.request>(C2SProtocol.req_get_frd_personal_pofile_data.Tag, (s, q) =>
            {
                long[] p = OwnedGirl(s.Account, q.frd_id).Profile;
                return new req_get_frd_personal_pofile_data.response { career = p[0], birthday = p[1], hw = p[2], measurements = p[3], hobby = p[4] };
            });

            On<req_set_frd_personal_pofile_data.request>(C2SProtocol.req_set_frd_personal_pofile_data.Tag, (s, q) =>
            {
                long[] p = OwnedGirl(s.Account, q.frd_id).Profile;
                long[] set = { q.career, q.birthday, q.hw, q.measurements, q.hobby };
                for (int i = 0; i < p.Length; i++)
                {
                    p[i] = Math.Max(p[i], set[i] != 0 ? 1 : 0);    // a field once shown stays shown
                }
                return new req_set_frd_personal_pofile_data.response { career = p[0], birthday = p[1], hw = p[2], measurements = p[3], hobby = p[4] };
            });

            On<req_get_guide_data.request>(C2SProtocol.req_get_guide_data.Tag, (s, q) =>
                new req_get_guide_data.response { guide_id = s.Account.Guides.ToList() });

            On<req_set_guide_data.request>(C2SProtocol.req_set_guide_data.Tag, (s, q) =>
            {
                if (!s.Account.Guides.Contains(q.guide_id))
                {
                    s.Account.Guides.Add(q.guide_id);
                }
                return new req_set_guide_data.response { guide_id = q.guide_id };
            });

            On<req_get_clip_times_info_data.request>(C2SProtocol.req_get_clip_times_info_data.Tag, (s, q) =>
            {
                Girl g = s.Account.GetGirl(q.frd_id);
                var info = g == null ? new List<clip_times_info>() : g.ClipTimes.Select(kv => new clip_times_info { id = kv.Key, num = kv.Value }).ToList();
                return new req_get_clip_times_info_data.response { frd_id = q.frd_id, info = info };
            });

            On<req_update_clip_times_data.request>(C2SProtocol.req_update_clip_times_data.Tag, (s, q) =>
            {
                Girl g = OwnedGirl(s.Account, q.frd_id);
                Check(q.num > 0, ERROR_CODE.PARAM_ERROR);
                g.ClipTimes.TryGetValue(q.id, out long num);
                g.ClipTimes[q.id] = num + q.num;
                return new req_update_clip_times_data.response { frd_id = g.Id, id = q.id, num = g.ClipTimes[q.id] };
            });
            #endregion

            #region Wardrobe and prize wheel
            On<req_get_frd_clo_fragment_data.request>(C2SProtocol.req_get_frd_clo_fragment_data.Tag, (s, q) =>
            {
                Girl g = s.Account.GetGirl(q.frd_id);
                long remain = ItemNum(s.Account, UniversalFragment);
                var info = g == null ? new List<clo_info>()
                    : g.Clothes.Select(kv => new clo_info { clo_id = kv.Key, status = kv.Value.Status, num = kv.Value.Num, remain_num = remain }).ToList();
                return new req_get_frd_clo_fragment_data.response { frd_id = q.frd_id, info = info };
            });

            On<req_frd_clo_fragment_data.request>(C2SProtocol.req_frd_clo_fragment_data.Tag, (s, q) =>
            {
                Account a = s.Account;
                Girl g = OwnedGirl(a, q.frd_id);
                TChangeClothesData row = Tables.Clothes.Find(c => c.Id == q.clo_id && c.CorrespondID == g.Id);
                Check(row != null, ERROR_CODE.CONFIG_NOT_FOUND);
                g.Clothes.TryGetValue(row.Id, out Clo clo);
                Check(clo == null, ERROR_CODE.PARAM_ERROR);
                // RehanDlingContentItem.OnUnLockBtn: the outfit's own fragments first, then universal ones (48).
                long need = row.UnlockingCondition;
                long own = Math.Min(ItemNum(a, row.Fragment), need);
                long universal = need - own;
                Check(universal <= ItemNum(a, UniversalFragment), ERROR_CODE.ITEM_NOT_ENOUGH);
                // The client names the split it takes; it has to be that one.
                Check(q.fragment_id == row.Fragment && q.num == own && q.un_fragment_id == UniversalFragment && q.un_num == universal, ERROR_CODE.PARAM_ERROR);
                if (own > 0)
                {
                    AddItem(s, row.Fragment, -own);
                }
                if (universal > 0)
                {
                    AddItem(s, UniversalFragment, -universal);
                }
                g.Clothes[row.Id] = clo = new Clo { Status = 1, Num = row.UnlockingCondition };
                return new req_frd_clo_fragment_data.response
                {
                    frd_id = g.Id, clo_id = row.Id, num = clo.Num, status = clo.Status, remain_num = ItemNum(a, UniversalFragment),
                };
            });

            On<req_update_frd_clo_data.request>(C2SProtocol.req_update_frd_clo_data.Tag, (s, q) =>
            {
                Girl g = OwnedGirl(s.Account, q.frd_id);
                Check(g.Clothes.TryGetValue((int)q.clo_id, out Clo clo), ERROR_CODE.PARAM_ERROR);
                foreach (Clo other in g.Clothes.Values.Where(c => c.Status == 2))
                {
                    other.Status = 1;
                }
                clo.Status = 2;
                return new req_update_frd_clo_data.response { frd_id = g.Id, clo_id = q.clo_id };
            });

            On<req_get_prize_draw_data.request>(C2SProtocol.req_get_prize_draw_data.Tag, (s, q) =>
            {
                Girl g = s.Account.GetGirl(q.frd_id);
                return new req_get_prize_draw_data.response { frd_id = q.frd_id, info = g == null ? new List<prize_draw_info>() : PrizeInfo(g) };
            });

            On<req_set_prize_draw_data.request>(C2SProtocol.req_set_prize_draw_data.Tag, (s, q) =>
            {
                Girl g = OwnedGirl(s.Account, q.frd_id);
                if (q.type == 1)
                {
                    g.PrizeDraw.Clear();    // a new wheel (the ad "换装刷新转盘", or every slot drawn)
                }
                else
                {
                    // The slots the client drew: slots of this girl's wheel (TClothingTurntableData) not drawn yet.
                    foreach (prize_draw_info p in q.info ?? new List<prize_draw_info>())
                    {
                        Check(Tables.Turntable.Exists(t => t.Id == p.pd_id && t.CorrespondID == g.Id), ERROR_CODE.PARAM_ERROR);
                        g.PrizeDraw.TryAdd(p.pd_id, p.status);
                    }
                }
                return new req_set_prize_draw_data.response { frd_id = g.Id, info = PrizeInfo(g), type = q.type };
            });
            #endregion

            #region Stock market
            On<req_get_stock_market_info_data.request>(C2SProtocol.req_get_stock_market_info_data.Tag, (s, q) =>
                new req_get_stock_market_info_data.response { info = StockList(s.Account) });

            On<req_buy_stock_market_data.request>(C2SProtocol.req_buy_stock_market_data.Tag, (s, q) =>
            {
                TStockMarketData row = Tables.Stock.Find(r => r.Id == q.buy_id);
                Check(row != null, ERROR_CODE.CONFIG_NOT_FOUND);
                Check(!s.Account.Stocks.ContainsKey(row.Id), ERROR_CODE.PARAM_ERROR);
                long price = ToLong(row.BuyingRate);
                Check(s.Account.Gold >= price, ERROR_CODE.GOLD_NOT_ENOUGH);
                AddGold(s, -price);
                var st = new Stock { Gold = price, BuyTime = Now };
                s.Account.Stocks[row.Id] = st;
                return new req_buy_stock_market_data.response { info = new List<stock_market_info> { StockInfo(row.Id, st) } };
            });

            On<req_sell_single_stock_market_data.request>(C2SProtocol.req_sell_single_stock_market_data.Tag, (s, q) =>
            {
                Check(s.Account.Stocks.ContainsKey((int)q.buy_id), ERROR_CODE.STOCK_NOT_ENOUGH);
                SellStock(s, (int)q.buy_id);
                return new req_sell_single_stock_market_data.response { info = StockList(s.Account) };
            });

            On<req_sell_stock_market_data.request>(C2SProtocol.req_sell_stock_market_data.Tag, (s, q) =>
            {
                Check(s.Account.Stocks.Count > 0, ERROR_CODE.STOCK_NOT_ENOUGH);
                foreach (int id in s.Account.Stocks.Keys.ToList())
                {
                    SellStock(s, id);
                }
                return new req_sell_stock_market_data.response { info = StockList(s.Account) };
            });
            #endregion

            #region Welfare videos
            On<req_get_fl_video_data.request>(C2SProtocol.req_get_fl_video_data.Tag, (s, q) => new req_get_fl_video_data.response
            {
                discount_flag = s.Account.FlDiscount, watch_count = s.Account.FlWatchCount,
            });

            On<req_update_fl_video_disc.request>(C2SProtocol.req_update_fl_video_disc.Tag, (s, q) =>
            {
                Check(q.discount_flag == 0 || q.discount_flag == 1, ERROR_CODE.PARAM_ERROR);
                s.Account.FlDiscount = q.discount_flag;
                return new req_update_fl_video_disc.response { discount_flag = q.discount_flag };
            });

            On<req_update_fl_video_watch_count.request>(C2SProtocol.req_update_fl_video_watch_count.Tag, (s, q) =>
            {
                Check(q.watch_count >= 0, ERROR_CODE.PARAM_ERROR);
                s.Account.FlWatchCount = q.watch_count;
                return new req_update_fl_video_watch_count.response { watch_count = q.watch_count };
            });
            #endregion

            #region Rank and worship
            On<req_get_girl_frd_data.request>(C2SProtocol.req_get_girl_frd_data.Tag, (s, q) =>
            {
                Account a = s.Account;
                ResetWorshipDaily(a);
                bool week = q.type == 1;
                var list = new List<girl_frd_data>();
                foreach (TRoleInfoData r in Tables.RoleInfo.Where(r => Tables.GFInfo.Exists(g => g.Id == r.Id)))
                {
                    // A girl's heart value on the podium: the exp of every account with her.
                    long board = week ? r.WeekRankType : r.TotalRankType;
                    long exp = Accounts.Values.Select(x => x.GetGirl(r.Id)).Where(g => g != null).Sum(g => Score(g, week));
                    list.Add(new girl_frd_data
                    {
                        frd_id = r.Id, exp = exp,
                        rank_first = a.Worshipped.Contains(board * 10 + 1) ? 1 : 0,
                        rank_second = a.Worshipped.Contains(board * 10 + 2) ? 1 : 0,
                        rank_third = a.Worshipped.Contains(board * 10 + 3) ? 1 : 0,
                    });
                }
                return new req_get_girl_frd_data.response { frd_data = list };
            });

            On<req_rank_info.request>(C2SProtocol.req_rank_info.Tag, (s, q) =>
            {
                (int girl, bool week) board = RankBoard(q.rank_type);
                Check(board.girl != 0, ERROR_CODE.PARAM_ERROR);
                List<rank_info> rows = RankRows(board);
                rank_info mine = rows.Find(r => r.account_id == s.Account.AccountId);
                Girl g = s.Account.GetGirl(board.girl);
                // The rows come as pushes before the answer: start, the rows in parts, end (RankHandler).
                s.Push(S2CProtocol.send_rank_data_start.Tag, new send_rank_data_start.request());
                for (int i = 0; i < rows.Count; i += 50)
                {
                    s.Push(S2CProtocol.send_rank_data.Tag, new send_rank_data.request { rank_type = q.rank_type, rank_data = rows.Skip(i).Take(50).ToList(), id = i / 50 });
                }
                s.Push(S2CProtocol.send_rank_data_end.Tag, new send_rank_data_end.request());
                return new req_rank_info.response
                {
                    score = (g == null ? 0 : Score(g, board.week)).ToString(), user_rank = mine?.rank ?? -1,
                };
            });

            On<req_worship_frd_data.request>(C2SProtocol.req_worship_frd_data.Tag, (s, q) =>
            {
                Account a = s.Account;
                ResetWorshipDaily(a);
                (int girl, bool week) board = RankBoard(q.rank_type);
                Check(board.girl != 0 && q.index >= 1 && q.index <= 3, ERROR_CODE.PARAM_ERROR);
                Check(RankRows(board).Count >= q.index, ERROR_CODE.RANK_NO_DATA);
                Check(a.Worshipped.Add(q.rank_type * 10 + q.index), ERROR_CODE.REWARD_HAVE_RECEIVED);
                AddGold(s, Config.WorshipGold);
                return new req_worship_frd_data.response { rank_type = q.rank_type, index = q.index, gold = Config.WorshipGold };
            });
            #endregion
        }

        #region Small builders
        /// <summary> A girl's chat begins with her first line in TChatData, unread until shown. </summary>
        private bool StartChat(Girl g)
        {
            if (g.ChatShown.Count == 0)
            {
                TChatData first = Tables.Chat.Where(c => c.TargetRoleID == g.Id && c.RoleID == g.Id).OrderBy(c => c.Id).FirstOrDefault();
                if (first == null)
                {
                    return false;
                }
                g.ChatShown.Add(first.Id);
                g.ChatNotRead.Add(first.Id);
            }
            return true;
        }

        private static common_task_info TaskInfo(long id, CommonTask t)
        {
            var conds = t.Conds.Select(kv => new task_cond_info { cond_id = kv.Key, num = kv.Value }).ToList();
            return new common_task_info { task_id = id, cond_info = conds, status = t.Status };
        }

        private static List<prize_draw_info> PrizeInfo(Girl g)
        {
            return g.PrizeDraw.Select(kv => new prize_draw_info { pd_id = kv.Key, status = kv.Value }).ToList();
        }

        private static stock_market_info StockInfo(int id, Stock st)
        {
            return new stock_market_info { id = id, gold = st.Gold, status = 1, buy_time = st.BuyTime };
        }

        private static List<stock_market_info> StockList(Account a)
        {
            return a.Stocks.Select(kv => StockInfo(kv.Key, kv.Value)).ToList();
        }

        /// <summary> StockView's value: buying price + Income for every second held. </summary>
        private void SellStock(ClientSession s, int id)
        {
            Stock st = s.Account.Stocks[id];
            long income = ToLong(Tables.Stock.Find(r => r.Id == id)?.Income);
            s.Account.Stocks.Remove(id);
            AddGold(s, st.Gold + income * Math.Max(0, Now - st.BuyTime));
        }
        #endregion
    }
}
