/*
 * Named result codes, with -1 for error and 0 for success.
 */
namespace JalriTo.Board {
	public enum WeiboState {
		STATE_ERROR = -1,
		STATE_SUCCESS = 0,
		STATE_ALREADY_BIND = 1,
		STATE_INVALID_WEIBOID = 2,
		STATE_UNKNOWN_ERROR = 3,
		STATE_TOKEN_EXPIRED = 4
	}
}
