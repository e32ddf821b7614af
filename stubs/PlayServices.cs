// Stand-ins of the Play Games sign-in service and the Play services types that src/Com names:
// GPG.cs only names the namespaces, and the interfaces only the types.
namespace GooglePlayGames { }

namespace GooglePlayGames.BasicApi { }

namespace Com.Google.Android.Gms.Common.Api
{
	public class Status { }

	public class PendingResult<R> { }

	public class GoogleApiClient { }
}

namespace Com.Google.Android.Gms.Games.Stats
{
	public class PlayerStats { }

	public class Stats_LoadPlayerStatsResultObject { }
}
