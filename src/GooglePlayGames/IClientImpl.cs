/*
 * Internal platform hooks: build a PlatformConfiguration from client settings, create a
 * TokenClient, fetch PlayerStats asynchronously through a native client pointer, and set popup
 * gravity.
 */
using GooglePlayGames.BasicApi;
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace GooglePlayGames
{
    internal interface IClientImpl
    {
        GooglePlayGames.Native.PInvoke.PlatformConfiguration CreatePlatformConfiguration(GooglePlayGames.BasicApi.PlayGamesClientConfiguration clientConfig);

        TokenClient CreateTokenClient(bool reset);

        void GetPlayerStats(IntPtr apiClientPtr, System.Action<CommonStatusCodes, PlayerStats> callback);

        void SetGravityForPopups(IntPtr apiClient, Gravity gravity);
    }
}
