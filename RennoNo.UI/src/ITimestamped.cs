/*
 * Gives an object a DateTime timestamp that can be read and set.
 */
using System;

internal interface ITimestamped
{
    DateTime Timestamp { get; set; }
}
