/*
 * Declares the internal services a platform implementation must provide: platform configuration,
 * token clients, player stats fetched through a native client handle, and popup placement by
 * Gravity.
 */
using UnityEngine;
using System;
using GooglePlayGames.BasicApi;
using GooglePlayGames.OurUtils;
using GooglePlayGames.Native.PInvoke;
using Types = GooglePlayGames.Native.Cwrapper.Types;

using Com.Google.Android.Gms.Common.Api;
using Com.Google.Android.Gms.Games.Stats;

namespace GooglePlayGames
{
  internal interface IClientImpl {
    PlatformConfiguration CreatePlatformConfiguration(PlayGamesClientConfiguration clientConfig);

    TokenClient CreateTokenClient(bool reset);

    void GetPlayerStats(System.IntPtr apiClientPtr,
        System.Action<CommonStatusCodes, PlayerStats> callback);

    void SetGravityForPopups(System.IntPtr apiClient, Gravity gravity);
  }

  /// <summary>
  /// Signature for reporting progress on an id, with a bool handed to the completion callback.
  /// </summary>
  internal delegate void ReportProgress(string id, double progress, System.Action<bool> callback);
}
