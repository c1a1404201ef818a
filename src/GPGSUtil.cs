/*
 * Declares toExecuteIfYes, a parameterless callback delegate returning nothing.
 */
using UnityEngine;
using GooglePlayGames.BasicApi;
using GooglePlayGames;
using GooglePlayGames.Native;
using GooglePlayGames.Native.PInvoke;

public delegate void toExecuteIfYes();
