// Stand-in for JalriTo's WeiboBoard: the game's ranking server with Sina Weibo behind it, and its settings store.
// The outside world is the hand-written file <data>/board.json (users, me, friends, scores, redeem codes, the
// server's version; actions, posts, scores and used codes are written back); settings and the Weibo login live
// in <data>/settings.json. Answers are computed at the call and handed to their callbacks on the next Update of
// a live WeiboBoard (WeiboBoardController, or a pump object made when none is live). Offline
// (PluginInterface.GetNetSignal()==0) the calls that need the network fail.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;
using JalriTo.Board.Database;

namespace JalriTo.Board
{
	public class WeiboBoard : MonoBehaviour
	{
		public delegate void BIND_TYPE_CALLBACK(object callbackArg, string text);

		public static int PageSize = 10;

		class Board
		{
			public long me { get; set; }
			public long clientId { get; set; }
			public bool tokenExpired { get; set; }
			public List<long> friends { get; set; } = new List<long>();
			public List<User> users { get; set; } = new List<User>();
			public List<Score> scores { get; set; } = new List<Score>();
			public List<Code> codes { get; set; } = new List<Code>();
			public ServerVersion version { get; set; }
			public List<UserAction> actions { get; set; } = new List<UserAction>();
			public List<Posted> posts { get; set; } = new List<Posted>();
		}

		class User
		{
			public long weiboid { get; set; }
			public string name { get; set; }
			public string picture { get; set; }
		}

		class Score
		{
			public long weiboid { get; set; }
			public int scoreGroup { get; set; }
			public int highscore { get; set; }
			public int[] extra { get; set; } = new int[4];
		}

		class Code
		{
			public string code { get; set; }
			public int gold { get; set; }
			public bool used { get; set; }
		}

		class ServerVersion
		{
			public string version { get; set; }
			public int mode { get; set; }
			public string url { get; set; }
		}

		class UserAction
		{
			public string time { get; set; }
			public string action { get; set; }
		}

		class Posted
		{
			public string time { get; set; }
			public long weiboid { get; set; }
			public string text { get; set; }
			public string image { get; set; }
		}

		const string LoginKey = "weibo.login";

		static readonly JsonSerializerOptions json = new JsonSerializerOptions { WriteIndented = true, PropertyNameCaseInsensitive = true, ReadCommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true };

		static List<Action> answers = new List<Action>();

		public void Update()
		{
			for (int n = answers.Count; n > 0 && answers.Count > 0; n--)
			{
				Action answer = answers[0];
				answers.RemoveAt(0);
				answer();
			}
		}

		internal static void Answer(Action answer)
		{
			answers.Add(answer);
			if (FindObjectOfType(typeof(WeiboBoard)) == null)
			{
				GameObject pump = new GameObject("WeiboBoard");
				pump.AddComponent<WeiboBoard>();
				DontDestroyOnLoad(pump);
			}
		}

		static string DataFile(string name)
		{
			return Path.Combine(Application.persistentDataPath, name);
		}

		static T Read<T>(string name) where T : new()
		{
			string path = DataFile(name);
			return File.Exists(path) ? JsonSerializer.Deserialize<T>(File.ReadAllText(path), json) ?? new T() : new T();
		}

		static void Write(string name, object data)
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(DataFile(name), JsonSerializer.Serialize(data, data.GetType(), json));
		}

		static Board Load()
		{
			return Read<Board>("board.json");
		}

		static void Save(Board board)
		{
			Write("board.json", board);
		}

		static bool Online()
		{
			return PluginInterface.GetNetSignal() != 0;
		}

		static string Now()
		{
			return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds().ToString();
		}

		// The signed-in user, or null.
		static User Me(Board board)
		{
			string id;
			if (board.me == 0 || !Read<Dictionary<string, string>>("settings.json").TryGetValue(LoginKey, out id) || id != board.me.ToString())
			{
				return null;
			}
			return board.users.Find(u => u.weiboid == board.me);
		}

		// The state of a call that needs the network and the login.
		static WeiboState Reach(Board board, out User me)
		{
			me = Me(board);
			if (!Online() || me == null)
			{
				return WeiboState.STATE_ERROR;
			}
			return board.tokenExpired ? WeiboState.STATE_TOKEN_EXPIRED : WeiboState.STATE_SUCCESS;
		}

		static UserInfo Info(User user, Score score)
		{
			UserInfo info = new UserInfo { weiboid = user.weiboid, name = user.name, picture = user.picture };
			if (score != null)
			{
				int[] x = score.extra ?? new int[0];
				info.scoreGroup = score.scoreGroup;
				info.highscore = score.highscore;
				info.i_extra_0 = x.Length > 0 ? x[0] : 0;
				info.i_extra_1 = x.Length > 1 ? x[1] : 0;
				info.i_extra_2 = x.Length > 2 ? x[2] : 0;
				info.i_extra_3 = x.Length > 3 ? x[3] : 0;
			}
			return info;
		}

		// Users with a score in the group (all, or me and my friends), best first.
		static List<UserInfo> Ranked(Board board, User me, int scoreGroup, bool friendsOnly)
		{
			List<UserInfo> list = new List<UserInfo>();
			foreach (Score score in board.scores)
			{
				User user = board.users.Find(u => u.weiboid == score.weiboid);
				if (score.scoreGroup == scoreGroup && user != null && (!friendsOnly || user == me || board.friends.Contains(user.weiboid)))
				{
					list.Add(Info(user, score));
				}
			}
			list.Sort((a, b) => a.highscore != b.highscore ? b.highscore.CompareTo(a.highscore) : a.weiboid.CompareTo(b.weiboid));
			return list;
		}

		internal static int SignIn()
		{
			Board board = Load();
			User me = board.users.Find(u => u.weiboid == board.me);
			if (!Online() || board.me == 0 || me == null)
			{
				return -1;
			}
			SetSettings(LoginKey, me.weiboid.ToString());
			if (board.tokenExpired)
			{
				board.tokenExpired = false;
				Save(board);
			}
			return 0;
		}

		internal static int Post(string text, string image)
		{
			Board board = Load();
			User me = Me(board);
			if (!Online() || me == null)
			{
				return -1;
			}
			board.posts.Add(new Posted { time = Now(), weiboid = me.weiboid, text = text, image = image });
			Save(board);
			return 0;
		}

		public static bool IsWeiboLogin()
		{
			return Me(Load()) != null;
		}

		public static UserInfo GetUserInfo()
		{
			User me = Me(Load());
			return me == null ? null : Info(me, null);
		}

		public static long GetWeiboId()
		{
			User me = Me(Load());
			return me == null ? 0 : me.weiboid;
		}

		public static long GetClientId()
		{
			Board board = Load();
			return Me(board) == null ? 0 : board.clientId;
		}

		public static void GetFriends(int scoreGroup, bool force, WEIBO_GETFRIENDS_CALLBACK cb)
		{
			Board board = Load();
			User me;
			WeiboState state = Reach(board, out me);
			List<UserInfo> users = state == WeiboState.STATE_SUCCESS ? Ranked(board, me, scoreGroup, true) : null;
			Answer(() => cb(state, scoreGroup, users));
		}

		public static void GetScorePage(BoardType type, int scoreGroup, int page, bool force, WEIBO_GETSCOREPAGE_CALLBACK cb)
		{
			Board board = Load();
			User me;
			WeiboState state = Reach(board, out me);
			List<RecordInfo> records = null;
			int pageCount = 0;
			if (state == WeiboState.STATE_SUCCESS)
			{
				List<UserInfo> ranked = Ranked(board, me, scoreGroup, type == BoardType.FRIEND_ONLY);
				pageCount = Math.Max(1, (ranked.Count + PageSize - 1) / PageSize);
				if (page == -1)
				{
					page = Math.Max(0, ranked.FindIndex(u => u.weiboid == me.weiboid)) / PageSize + 1;
				}
				if (page < 1 || page > pageCount)
				{
					state = WeiboState.STATE_ERROR;
				}
				else
				{
					records = new List<RecordInfo>();
					for (int i = (page - 1) * PageSize; i < Math.Min(ranked.Count, page * PageSize); i++)
					{
						records.Add(new RecordInfo { info = ranked[i], id = ranked[i].weiboid, ranking = i + 1, page = page, pageSize = PageSize });
					}
				}
			}
			int pageSize = PageSize;
			Answer(() => cb(state, type, scoreGroup, pageSize, page, pageCount, records));
		}

		public static void UpdateScore(object callbackArg, int mode, int scoreGroup, int highscore, int extra0, int extra1, int extra2, int extra3, WEIBO_UPDATESCORE_CALLBACK cb)
		{
			Board board = Load();
			User me;
			WeiboState state = Reach(board, out me);
			if (state == WeiboState.STATE_SUCCESS)
			{
				Score score = board.scores.Find(s => s.weiboid == me.weiboid && s.scoreGroup == scoreGroup);
				if (score == null)
				{
					score = new Score { weiboid = me.weiboid, scoreGroup = scoreGroup, highscore = int.MinValue };
					board.scores.Add(score);
				}
				if (highscore >= score.highscore)
				{
					score.highscore = highscore;
					score.extra = new int[] { extra0, extra1, extra2, extra3 };
				}
				Save(board);
			}
			if (cb != null)
			{
				Answer(() => cb(state, scoreGroup, callbackArg));
			}
		}

		public static void GetPicture(string url, bool force, object callbackArg, WEIBO_GETPICTURE_CALLBACK cb)
		{
			Texture2D texture = null;
			string path = string.IsNullOrEmpty(url) ? null : Path.Combine(Application.persistentDataPath, url);
			if (Online() && path != null && File.Exists(path))
			{
				byte[] bytes = File.ReadAllBytes(path);
				bool png = bytes.Length >= 24 && bytes[1] == 'P' && bytes[2] == 'N' && bytes[3] == 'G';
				texture = new Texture2D(png ? BinaryPrimitives.ReadInt32BigEndian(bytes.AsSpan(16)) : 1, png ? BinaryPrimitives.ReadInt32BigEndian(bytes.AsSpan(20)) : 1, TextureFormat.RGB24, false);
				texture.name = url;
			}
			Answer(() => cb(callbackArg, texture));
		}

		// What the player types on the phone's keyboard (set by the host); the text is kept when nothing was typed.
		public static string Typed;

		public static void BindTypeToText(string text, object callbackArg, BIND_TYPE_CALLBACK cb)
		{
			string typed = Typed ?? text ?? string.Empty;
			Typed = null;
			Answer(() => cb(callbackArg, typed));
		}

		public static void GetVersion(UPDATE_VERSION_CALLBACK cb)
		{
			ServerVersion v = Online() ? Load().version : null;
			if (v == null)
			{
				Answer(() => cb(VersionStatus.STATE_ERROR, null, 0, null));
			}
			else
			{
				VersionStatus state = v.version != JalriTo.Database.Variables.VERSION ? VersionStatus.STATE_UPDATE : VersionStatus.STATE_NOTUPDATE;
				Answer(() => cb(state, v.version, v.mode, v.url));
			}
		}

		public static void RedeemGoodsUseCode(string code, REDEEM_GOODS_USE_CODE cb)
		{
			// Codes give gold only (type 0): this stand-in never answers an activation code (type 1).
			int status = -2, gold = 0;
			if (Online())
			{
				Board board = Load();
				Code c = board.codes.Find(x => string.Equals(x.code, code, StringComparison.OrdinalIgnoreCase));
				status = c == null ? 1 : c.used ? 2 : 0;
				if (status == 0)
				{
					c.used = true;
					gold = c.gold;
					Save(board);
				}
			}
			Answer(() => cb(status, 0, gold));
		}

		// status -1: action is a batch "time,action;time,action;..." kept while offline.
		public static void SaveUserAction(SAVE_USER_ACTION_CALLBACK cb, string action, int status)
		{
			string time = Now();
			int answer = -1;
			if (Online())
			{
				Board board = Load();
				foreach (string entry in status == -1 ? action.Split(';', StringSplitOptions.RemoveEmptyEntries) : new string[] { "," + action })
				{
					int comma = entry.IndexOf(',');
					board.actions.Add(new UserAction { time = comma > 0 ? entry.Substring(0, comma) : time, action = entry.Substring(comma + 1) });
				}
				Save(board);
				answer = 0;
			}
			if (cb != null)
			{
				Answer(() => cb(answer, action, time));
			}
		}

		public static void SetSettings(string key, string value)
		{
			Dictionary<string, string> settings = Read<Dictionary<string, string>>("settings.json");
			settings[key] = value;
			Write("settings.json", settings);
		}

		public static int GetSettingsInt(string key, int def)
		{
			string value;
			int n;
			return Read<Dictionary<string, string>>("settings.json").TryGetValue(key, out value) && int.TryParse(value, out n) ? n : def;
		}

		public static void ClearSettings(string key)
		{
			Dictionary<string, string> settings = Read<Dictionary<string, string>>("settings.json");
			if (settings.Remove(key))
			{
				Write("settings.json", settings);
			}
		}
	}
}
