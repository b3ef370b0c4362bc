// Stand-in for Unity's Social API and Game Center, a sign-in service that is not here: the local
// user never authenticates, every report answers false and the UIs show nothing.
using System;

namespace UnityEngine.SocialPlatforms {

	public interface IUserProfile {
	}

	public interface ILocalUser : IUserProfile {
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface IAchievement {
	}

	public interface ISocialPlatform {
	}

	class LocalUser : ILocalUser {
		public bool authenticated { get { return false; } }

		public void Authenticate(Action<bool> callback) {
			callback(false);
		}
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter {

	public class GameCenterPlatform : ISocialPlatform {
		public static void ShowDefaultAchievementCompletionBanner(bool value) {
		}
	}
}

namespace UnityEngine {
	using UnityEngine.SocialPlatforms;

	public static class Social {
		static readonly ILocalUser user = new LocalUser();

		public static ILocalUser localUser { get { return user; } }

		public static void LoadAchievements(Action<IAchievement[]> callback) {
			callback(new IAchievement[0]);
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) {
			callback(false);
		}

		public static void ReportScore(long score, string board, Action<bool> callback) {
			callback(false);
		}

		public static void ShowAchievementsUI() {
		}

		public static void ShowLeaderboardUI() {
		}
	}
}
