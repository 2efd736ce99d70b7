/*
 * Parsed session state: an active flag and an optional UTC expiry.
 */
using System;

internal sealed class SessionInfo
{
    internal bool IsActive;
    internal DateTime? ExpiresAt;
}
