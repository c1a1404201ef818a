using UnityEngine;
using System;
using GooglePlayGames.BasicApi.Multiplayer;
using GooglePlayGames.BasicApi.SavedGame;
using GooglePlayGames.BasicApi.Events;

namespace GooglePlayGames.BasicApi
{
    // <summary>
    // Delegate called when an invitation is received and either shouldAutoAccept is true,
    // or the user in the game has indicated that they want to accept the invitation.
    // </summary>
    public delegate void InvitationReceivedDelegate(Invitation invitation,
        bool shouldAutoAccept);
}
