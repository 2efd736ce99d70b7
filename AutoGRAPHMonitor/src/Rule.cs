/*
 * Enumerations for alarm rules: how schedules are checked, when an alarm fires, and which
 * comparison a condition uses.
 */
using AGInterfaces;
using System;
using System.Collections.Generic;
namespace AutoGRAPHMonitor
{
    /// <summary>
    /// アラーム条件のスケジュール検査方法
    /// </summary>
    public enum RuleSettingScheduleMode
    {
        /// <summary>
        /// シンプルモード（全曜日）
        /// </summary>
        Simple = 0,

        /// <summary>
        /// カスタムモード（曜日ごと）
        /// </summary>
        Custom = 1
    }

    /// <summary>
    /// アラーム実行種別
    /// </summary>
    public enum RuleExecuteType
    {
        Start = 0,
        End = 1,
        Both = 2,
        /// <summary>
        /// In and Out are aliases sharing the values 0 and 1 with Start and End, so once stored
        /// they cannot be told apart.
        /// </summary>
        In = Start,
        Out = End
    }

    /// <summary>
    /// 条件設定の種別
    /// </summary>
    public enum RuleType
    {
        LessThan = 0,
        Equal = 1,
        NotEqual = 2,
        MoreThan = 3,
        Range = 4,
        List = 5,
        NotList = 6,
        LessThanEqual = 7
    }

}
