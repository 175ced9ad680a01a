/*
 * Wraps Google Play Games leaderboards as static members, with one leaderboard for each location
 * index. One status field tracks sign-in. Login, Show and Report start authentication when the
 * player is not signed in, with Authenticated as the callback. On success, Authenticated loads the
 * current location's leaderboard and converts the player's rank into a tier from 1 to 9.
 * currentLeaderboardId is shared by Show, Report and SwitchLeaderboard.
 */
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.UI;

public class Leaderboards
				{
								 /// <summary>
								 /// Indexed by location: 0 for the first leaderboard, 1 for the
								 /// second. lastLocation must therefore be 0 or 1.
								 /// </summary>
								 static string[] LEADERBOARD_IDS = { GPGSIds.leaderboard_highest_towers, GPGSIds.leaderboard_moonest_towers };
								enum AuthStatus { AUTHENTICATED, NOT_AUTHENTICATED, IN_PROCESS }
								private static AuthStatus status = AuthStatus.NOT_AUTHENTICATED;
								private static string currentLeaderboardId;
								/// <summary>
								/// 0 until SetUserRank runs, then a tier from 1 (best) to 9.
								/// </summary>
								public static double UserRank { get; private set; } = 0;
								public static string UserName { get { return PlayGamesPlatform.Instance.GetUserDisplayName(); } }
								/// <summary>
								/// An already authenticated session returns early; otherwise the
								/// platform is activated and authenticates, and once signed in the
								/// scores are loaded.
								/// </summary>
								public static void Login(bool forced = false)
								{
																			if (status == AuthStatus.AUTHENTICATED)
																			{
																				Debug.LogError("Status: " + status);
																				return;
																			}
								
								
																			// Stays IN_PROCESS until Authenticated sets the
																			// result.
																			status = AuthStatus.IN_PROCESS;
																			GooglePlayGames.PlayGamesPlatform.Activate();
																			PlayGamesPlatform.Instance.Authenticate(Authenticated);
								}

								private static void Authenticated(bool success)
								{
																		// Only a successful sign-in leads on to loading
																		// scores.
																		status = success ? AuthStatus.AUTHENTICATED : AuthStatus.NOT_AUTHENTICATED;
																		if (success)
																		{
																				GetScores();
																		}
								}

					public static void Show()
					{
											Debug.LogError("Show leader: ");
											// When no leaderboard has been chosen, the current
											// location picks the id.
											if (currentLeaderboardId == null)
															currentLeaderboardId = LEADERBOARD_IDS[GameController.Instance.settings.lastLocation];
											if (status == AuthStatus.AUTHENTICATED)
											{
															PlayGamesPlatform.Instance.ShowLeaderboardUI(currentLeaderboardId);
											}
											else
											{

															status = AuthStatus.IN_PROCESS;
															PlayGamesPlatform.Activate();
															PlayGamesPlatform.Instance.Authenticate(Authenticated);
															PlayGamesPlatform.Instance.ShowLeaderboardUI(currentLeaderboardId);
											}
					}

					public static void Report(int level)
					{
											Debug.LogError("Send to leader: ");
											// Levels of 0 or less are not sent.
											if (level > 0)
											{
															if (status == AuthStatus.AUTHENTICATED)
															{
																			// The score goes to whichever leaderboard Show or
																			// SwitchLeaderboard chose last.
																			PlayGamesPlatform.Instance.ReportScore(level, currentLeaderboardId, null);
															}
															else
															{
																			status = AuthStatus.IN_PROCESS;
																			PlayGamesPlatform.Activate();
																			PlayGamesPlatform.Instance.Authenticate(Authenticated);
																			PlayGamesPlatform.Instance.ReportScore(level, currentLeaderboardId, null);
															}
											}
					}

							public static void GetScores()
							{

															SwitchLeaderboard(GameController.Instance.settings.lastLocation);
							}

							/// <summary>
							/// Turns rank / total into a tier by upper bounds of 2, 8, 18, 32, 50,
							/// 68, 82 and 92 percent. For example, rank 150 of 1000 is 0.15, which
							/// gives 3. A total of 0 gives infinity or NaN, which fails every test
							/// and gives 9.
							/// </summary>
							public static void SetUserRank(int rank, int total)
							{
												Debug.LogError("SetUserRank: " + rank + " / " + total);
												UserRank = (double)rank / total;
												UserRank = (UserRank <= 0.02d) ? 1 : (UserRank <= 0.08d) ? 2 : (UserRank <= 0.18d) ? 3 : (UserRank <= 0.32d) ? 4 : (UserRank <= 0.50d) ? 5 : (UserRank <= 0.68d) ? 6 : (UserRank <= 0.82) ? 7 : (UserRank <= 0.92) ? 8 : 9;
											}

										public static void SwitchLeaderboard(int index)
										{
											Debug.LogError("clicked: " + index);
											// The chosen id is kept for later Show and Report
											// calls.
											currentLeaderboardId = LEADERBOARD_IDS[index];

											if (status == AuthStatus.AUTHENTICATED)
											{
													// One player-centric all-time public score is
													// requested; when none comes back or the data is
													// invalid, the current level is reported so the
													// player appears; else the player's rank is kept.
													PlayGamesPlatform.Instance.LoadScores(currentLeaderboardId, LeaderboardStart.PlayerCentric, 1, LeaderboardCollection.Public, LeaderboardTimeSpan.AllTime, (data) =>
													{
																if ((data.Scores.Length == 0 || data.Valid == false) && GameController.Instance.settings.level > 0)
																{
																		PlayGamesPlatform.Instance.ReportScore(GameController.Instance.settings.level, currentLeaderboardId, null);
																}
																else if (data.PlayerScore != null)
																{
																		SetUserRank(data.PlayerScore.rank, (int)data.ApproximateCount);
																}
													});
											}
										}
				}
