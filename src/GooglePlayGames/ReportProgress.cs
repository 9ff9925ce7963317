/*
 * Delegate reporting progress for an id, with a callback that takes a success flag.
 */
using System;

namespace GooglePlayGames
{
	internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
}
