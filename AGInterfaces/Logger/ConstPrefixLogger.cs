using System;

namespace AGInterfaces.Logger
{
    /// <summary>
    /// A logger that writes through another one and puts a fixed prefix before each message (the storages
    /// and the server exchange mark their lines with it). Each member of NLog's logger interface passes on
    /// to the inner logger; a message, a message generator or an event's message gets the prefix.
    /// </summary>
    public class ConstPrefixLogger : NLog.ILogger
    {
        private readonly NLog.ILogger inner;

        private readonly string prefix;

        public ConstPrefixLogger(NLog.ILogger inner, string prefix)
        {
            this.inner = inner ?? throw new ArgumentNullException(nameof(inner));
            this.prefix = string.IsNullOrEmpty(prefix) ? string.Empty : prefix + ": ";
        }

        private string Prefix(string message)
        {
            return prefix + message;
        }

        private NLog.LogMessageGenerator Prefix(NLog.LogMessageGenerator messageFunc)
        {
            return () => prefix + messageFunc();
        }

        private NLog.LogEventInfo Prefix(NLog.LogEventInfo logEvent)
        {
            logEvent.Message = prefix + logEvent.Message;
            return logEvent;
        }

        global::System.Boolean global::NLog.ILogger.IsTraceEnabled => inner.IsTraceEnabled;
        global::System.Boolean global::NLog.ILogger.IsDebugEnabled => inner.IsDebugEnabled;
        global::System.Boolean global::NLog.ILogger.IsInfoEnabled => inner.IsInfoEnabled;
        global::System.Boolean global::NLog.ILogger.IsWarnEnabled => inner.IsWarnEnabled;
        global::System.Boolean global::NLog.ILogger.IsErrorEnabled => inner.IsErrorEnabled;
        global::System.Boolean global::NLog.ILogger.IsFatalEnabled => inner.IsFatalEnabled;
        void global::NLog.ILogger.Trace(global::System.Object @value) { inner.Trace(@value); }
        void global::NLog.ILogger.Trace(global::System.IFormatProvider @formatProvider, global::System.Object @value) { inner.Trace(@formatProvider, @value); }
        void global::NLog.ILogger.Trace(global::System.String @message, global::System.Object @arg1, global::System.Object @arg2) { inner.Trace(Prefix(@message), @arg1, @arg2); }
        void global::NLog.ILogger.Trace(global::System.String @message, global::System.Object @arg1, global::System.Object @arg2, global::System.Object @arg3) { inner.Trace(Prefix(@message), @arg1, @arg2, @arg3); }
        void global::NLog.ILogger.Trace(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Boolean @argument) { inner.Trace(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Trace(global::System.String @message, global::System.Boolean @argument) { inner.Trace(Prefix(@message), @argument); }
        void global::NLog.ILogger.Trace(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Char @argument) { inner.Trace(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Trace(global::System.String @message, global::System.Char @argument) { inner.Trace(Prefix(@message), @argument); }
        void global::NLog.ILogger.Trace(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Byte @argument) { inner.Trace(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Trace(global::System.String @message, global::System.Byte @argument) { inner.Trace(Prefix(@message), @argument); }
        void global::NLog.ILogger.Trace(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.String @argument) { inner.Trace(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Trace(global::System.String @message, global::System.String @argument) { inner.Trace(Prefix(@message), @argument); }
        void global::NLog.ILogger.Trace(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Int32 @argument) { inner.Trace(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Trace(global::System.String @message, global::System.Int32 @argument) { inner.Trace(Prefix(@message), @argument); }
        void global::NLog.ILogger.Trace(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Int64 @argument) { inner.Trace(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Trace(global::System.String @message, global::System.Int64 @argument) { inner.Trace(Prefix(@message), @argument); }
        void global::NLog.ILogger.Trace(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Single @argument) { inner.Trace(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Trace(global::System.String @message, global::System.Single @argument) { inner.Trace(Prefix(@message), @argument); }
        void global::NLog.ILogger.Trace(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Double @argument) { inner.Trace(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Trace(global::System.String @message, global::System.Double @argument) { inner.Trace(Prefix(@message), @argument); }
        void global::NLog.ILogger.Trace(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Decimal @argument) { inner.Trace(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Trace(global::System.String @message, global::System.Decimal @argument) { inner.Trace(Prefix(@message), @argument); }
        void global::NLog.ILogger.Trace(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Object @argument) { inner.Trace(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Trace(global::System.String @message, global::System.Object @argument) { inner.Trace(Prefix(@message), @argument); }
        void global::NLog.ILogger.Trace(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.SByte @argument) { inner.Trace(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Trace(global::System.String @message, global::System.SByte @argument) { inner.Trace(Prefix(@message), @argument); }
        void global::NLog.ILogger.Trace(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.UInt32 @argument) { inner.Trace(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Trace(global::System.String @message, global::System.UInt32 @argument) { inner.Trace(Prefix(@message), @argument); }
        void global::NLog.ILogger.Trace(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.UInt64 @argument) { inner.Trace(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Trace(global::System.String @message, global::System.UInt64 @argument) { inner.Trace(Prefix(@message), @argument); }
        void global::NLog.ILogger.Debug(global::System.Object @value) { inner.Debug(@value); }
        void global::NLog.ILogger.Debug(global::System.IFormatProvider @formatProvider, global::System.Object @value) { inner.Debug(@formatProvider, @value); }
        void global::NLog.ILogger.Debug(global::System.String @message, global::System.Object @arg1, global::System.Object @arg2) { inner.Debug(Prefix(@message), @arg1, @arg2); }
        void global::NLog.ILogger.Debug(global::System.String @message, global::System.Object @arg1, global::System.Object @arg2, global::System.Object @arg3) { inner.Debug(Prefix(@message), @arg1, @arg2, @arg3); }
        void global::NLog.ILogger.Debug(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Boolean @argument) { inner.Debug(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Debug(global::System.String @message, global::System.Boolean @argument) { inner.Debug(Prefix(@message), @argument); }
        void global::NLog.ILogger.Debug(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Char @argument) { inner.Debug(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Debug(global::System.String @message, global::System.Char @argument) { inner.Debug(Prefix(@message), @argument); }
        void global::NLog.ILogger.Debug(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Byte @argument) { inner.Debug(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Debug(global::System.String @message, global::System.Byte @argument) { inner.Debug(Prefix(@message), @argument); }
        void global::NLog.ILogger.Debug(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.String @argument) { inner.Debug(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Debug(global::System.String @message, global::System.String @argument) { inner.Debug(Prefix(@message), @argument); }
        void global::NLog.ILogger.Debug(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Int32 @argument) { inner.Debug(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Debug(global::System.String @message, global::System.Int32 @argument) { inner.Debug(Prefix(@message), @argument); }
        void global::NLog.ILogger.Debug(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Int64 @argument) { inner.Debug(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Debug(global::System.String @message, global::System.Int64 @argument) { inner.Debug(Prefix(@message), @argument); }
        void global::NLog.ILogger.Debug(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Single @argument) { inner.Debug(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Debug(global::System.String @message, global::System.Single @argument) { inner.Debug(Prefix(@message), @argument); }
        void global::NLog.ILogger.Debug(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Double @argument) { inner.Debug(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Debug(global::System.String @message, global::System.Double @argument) { inner.Debug(Prefix(@message), @argument); }
        void global::NLog.ILogger.Debug(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Decimal @argument) { inner.Debug(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Debug(global::System.String @message, global::System.Decimal @argument) { inner.Debug(Prefix(@message), @argument); }
        void global::NLog.ILogger.Debug(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Object @argument) { inner.Debug(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Debug(global::System.String @message, global::System.Object @argument) { inner.Debug(Prefix(@message), @argument); }
        void global::NLog.ILogger.Debug(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.SByte @argument) { inner.Debug(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Debug(global::System.String @message, global::System.SByte @argument) { inner.Debug(Prefix(@message), @argument); }
        void global::NLog.ILogger.Debug(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.UInt32 @argument) { inner.Debug(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Debug(global::System.String @message, global::System.UInt32 @argument) { inner.Debug(Prefix(@message), @argument); }
        void global::NLog.ILogger.Debug(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.UInt64 @argument) { inner.Debug(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Debug(global::System.String @message, global::System.UInt64 @argument) { inner.Debug(Prefix(@message), @argument); }
        void global::NLog.ILogger.Info(global::System.Object @value) { inner.Info(@value); }
        void global::NLog.ILogger.Info(global::System.IFormatProvider @formatProvider, global::System.Object @value) { inner.Info(@formatProvider, @value); }
        void global::NLog.ILogger.Info(global::System.String @message, global::System.Object @arg1, global::System.Object @arg2) { inner.Info(Prefix(@message), @arg1, @arg2); }
        void global::NLog.ILogger.Info(global::System.String @message, global::System.Object @arg1, global::System.Object @arg2, global::System.Object @arg3) { inner.Info(Prefix(@message), @arg1, @arg2, @arg3); }
        void global::NLog.ILogger.Info(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Boolean @argument) { inner.Info(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Info(global::System.String @message, global::System.Boolean @argument) { inner.Info(Prefix(@message), @argument); }
        void global::NLog.ILogger.Info(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Char @argument) { inner.Info(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Info(global::System.String @message, global::System.Char @argument) { inner.Info(Prefix(@message), @argument); }
        void global::NLog.ILogger.Info(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Byte @argument) { inner.Info(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Info(global::System.String @message, global::System.Byte @argument) { inner.Info(Prefix(@message), @argument); }
        void global::NLog.ILogger.Info(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.String @argument) { inner.Info(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Info(global::System.String @message, global::System.String @argument) { inner.Info(Prefix(@message), @argument); }
        void global::NLog.ILogger.Info(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Int32 @argument) { inner.Info(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Info(global::System.String @message, global::System.Int32 @argument) { inner.Info(Prefix(@message), @argument); }
        void global::NLog.ILogger.Info(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Int64 @argument) { inner.Info(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Info(global::System.String @message, global::System.Int64 @argument) { inner.Info(Prefix(@message), @argument); }
        void global::NLog.ILogger.Info(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Single @argument) { inner.Info(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Info(global::System.String @message, global::System.Single @argument) { inner.Info(Prefix(@message), @argument); }
        void global::NLog.ILogger.Info(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Double @argument) { inner.Info(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Info(global::System.String @message, global::System.Double @argument) { inner.Info(Prefix(@message), @argument); }
        void global::NLog.ILogger.Info(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Decimal @argument) { inner.Info(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Info(global::System.String @message, global::System.Decimal @argument) { inner.Info(Prefix(@message), @argument); }
        void global::NLog.ILogger.Info(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Object @argument) { inner.Info(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Info(global::System.String @message, global::System.Object @argument) { inner.Info(Prefix(@message), @argument); }
        void global::NLog.ILogger.Info(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.SByte @argument) { inner.Info(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Info(global::System.String @message, global::System.SByte @argument) { inner.Info(Prefix(@message), @argument); }
        void global::NLog.ILogger.Info(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.UInt32 @argument) { inner.Info(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Info(global::System.String @message, global::System.UInt32 @argument) { inner.Info(Prefix(@message), @argument); }
        void global::NLog.ILogger.Info(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.UInt64 @argument) { inner.Info(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Info(global::System.String @message, global::System.UInt64 @argument) { inner.Info(Prefix(@message), @argument); }
        void global::NLog.ILogger.Warn(global::System.Object @value) { inner.Warn(@value); }
        void global::NLog.ILogger.Warn(global::System.IFormatProvider @formatProvider, global::System.Object @value) { inner.Warn(@formatProvider, @value); }
        void global::NLog.ILogger.Warn(global::System.String @message, global::System.Object @arg1, global::System.Object @arg2) { inner.Warn(Prefix(@message), @arg1, @arg2); }
        void global::NLog.ILogger.Warn(global::System.String @message, global::System.Object @arg1, global::System.Object @arg2, global::System.Object @arg3) { inner.Warn(Prefix(@message), @arg1, @arg2, @arg3); }
        void global::NLog.ILogger.Warn(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Boolean @argument) { inner.Warn(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Warn(global::System.String @message, global::System.Boolean @argument) { inner.Warn(Prefix(@message), @argument); }
        void global::NLog.ILogger.Warn(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Char @argument) { inner.Warn(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Warn(global::System.String @message, global::System.Char @argument) { inner.Warn(Prefix(@message), @argument); }
        void global::NLog.ILogger.Warn(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Byte @argument) { inner.Warn(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Warn(global::System.String @message, global::System.Byte @argument) { inner.Warn(Prefix(@message), @argument); }
        void global::NLog.ILogger.Warn(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.String @argument) { inner.Warn(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Warn(global::System.String @message, global::System.String @argument) { inner.Warn(Prefix(@message), @argument); }
        void global::NLog.ILogger.Warn(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Int32 @argument) { inner.Warn(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Warn(global::System.String @message, global::System.Int32 @argument) { inner.Warn(Prefix(@message), @argument); }
        void global::NLog.ILogger.Warn(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Int64 @argument) { inner.Warn(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Warn(global::System.String @message, global::System.Int64 @argument) { inner.Warn(Prefix(@message), @argument); }
        void global::NLog.ILogger.Warn(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Single @argument) { inner.Warn(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Warn(global::System.String @message, global::System.Single @argument) { inner.Warn(Prefix(@message), @argument); }
        void global::NLog.ILogger.Warn(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Double @argument) { inner.Warn(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Warn(global::System.String @message, global::System.Double @argument) { inner.Warn(Prefix(@message), @argument); }
        void global::NLog.ILogger.Warn(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Decimal @argument) { inner.Warn(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Warn(global::System.String @message, global::System.Decimal @argument) { inner.Warn(Prefix(@message), @argument); }
        void global::NLog.ILogger.Warn(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Object @argument) { inner.Warn(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Warn(global::System.String @message, global::System.Object @argument) { inner.Warn(Prefix(@message), @argument); }
        void global::NLog.ILogger.Warn(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.SByte @argument) { inner.Warn(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Warn(global::System.String @message, global::System.SByte @argument) { inner.Warn(Prefix(@message), @argument); }
        void global::NLog.ILogger.Warn(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.UInt32 @argument) { inner.Warn(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Warn(global::System.String @message, global::System.UInt32 @argument) { inner.Warn(Prefix(@message), @argument); }
        void global::NLog.ILogger.Warn(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.UInt64 @argument) { inner.Warn(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Warn(global::System.String @message, global::System.UInt64 @argument) { inner.Warn(Prefix(@message), @argument); }
        void global::NLog.ILogger.Error(global::System.Object @value) { inner.Error(@value); }
        void global::NLog.ILogger.Error(global::System.IFormatProvider @formatProvider, global::System.Object @value) { inner.Error(@formatProvider, @value); }
        void global::NLog.ILogger.Error(global::System.String @message, global::System.Object @arg1, global::System.Object @arg2) { inner.Error(Prefix(@message), @arg1, @arg2); }
        void global::NLog.ILogger.Error(global::System.String @message, global::System.Object @arg1, global::System.Object @arg2, global::System.Object @arg3) { inner.Error(Prefix(@message), @arg1, @arg2, @arg3); }
        void global::NLog.ILogger.Error(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Boolean @argument) { inner.Error(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Error(global::System.String @message, global::System.Boolean @argument) { inner.Error(Prefix(@message), @argument); }
        void global::NLog.ILogger.Error(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Char @argument) { inner.Error(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Error(global::System.String @message, global::System.Char @argument) { inner.Error(Prefix(@message), @argument); }
        void global::NLog.ILogger.Error(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Byte @argument) { inner.Error(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Error(global::System.String @message, global::System.Byte @argument) { inner.Error(Prefix(@message), @argument); }
        void global::NLog.ILogger.Error(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.String @argument) { inner.Error(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Error(global::System.String @message, global::System.String @argument) { inner.Error(Prefix(@message), @argument); }
        void global::NLog.ILogger.Error(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Int32 @argument) { inner.Error(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Error(global::System.String @message, global::System.Int32 @argument) { inner.Error(Prefix(@message), @argument); }
        void global::NLog.ILogger.Error(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Int64 @argument) { inner.Error(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Error(global::System.String @message, global::System.Int64 @argument) { inner.Error(Prefix(@message), @argument); }
        void global::NLog.ILogger.Error(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Single @argument) { inner.Error(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Error(global::System.String @message, global::System.Single @argument) { inner.Error(Prefix(@message), @argument); }
        void global::NLog.ILogger.Error(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Double @argument) { inner.Error(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Error(global::System.String @message, global::System.Double @argument) { inner.Error(Prefix(@message), @argument); }
        void global::NLog.ILogger.Error(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Decimal @argument) { inner.Error(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Error(global::System.String @message, global::System.Decimal @argument) { inner.Error(Prefix(@message), @argument); }
        void global::NLog.ILogger.Error(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Object @argument) { inner.Error(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Error(global::System.String @message, global::System.Object @argument) { inner.Error(Prefix(@message), @argument); }
        void global::NLog.ILogger.Error(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.SByte @argument) { inner.Error(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Error(global::System.String @message, global::System.SByte @argument) { inner.Error(Prefix(@message), @argument); }
        void global::NLog.ILogger.Error(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.UInt32 @argument) { inner.Error(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Error(global::System.String @message, global::System.UInt32 @argument) { inner.Error(Prefix(@message), @argument); }
        void global::NLog.ILogger.Error(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.UInt64 @argument) { inner.Error(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Error(global::System.String @message, global::System.UInt64 @argument) { inner.Error(Prefix(@message), @argument); }
        void global::NLog.ILogger.Fatal(global::System.Object @value) { inner.Fatal(@value); }
        void global::NLog.ILogger.Fatal(global::System.IFormatProvider @formatProvider, global::System.Object @value) { inner.Fatal(@formatProvider, @value); }
        void global::NLog.ILogger.Fatal(global::System.String @message, global::System.Object @arg1, global::System.Object @arg2) { inner.Fatal(Prefix(@message), @arg1, @arg2); }
        void global::NLog.ILogger.Fatal(global::System.String @message, global::System.Object @arg1, global::System.Object @arg2, global::System.Object @arg3) { inner.Fatal(Prefix(@message), @arg1, @arg2, @arg3); }
        void global::NLog.ILogger.Fatal(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Boolean @argument) { inner.Fatal(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Fatal(global::System.String @message, global::System.Boolean @argument) { inner.Fatal(Prefix(@message), @argument); }
        void global::NLog.ILogger.Fatal(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Char @argument) { inner.Fatal(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Fatal(global::System.String @message, global::System.Char @argument) { inner.Fatal(Prefix(@message), @argument); }
        void global::NLog.ILogger.Fatal(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Byte @argument) { inner.Fatal(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Fatal(global::System.String @message, global::System.Byte @argument) { inner.Fatal(Prefix(@message), @argument); }
        void global::NLog.ILogger.Fatal(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.String @argument) { inner.Fatal(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Fatal(global::System.String @message, global::System.String @argument) { inner.Fatal(Prefix(@message), @argument); }
        void global::NLog.ILogger.Fatal(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Int32 @argument) { inner.Fatal(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Fatal(global::System.String @message, global::System.Int32 @argument) { inner.Fatal(Prefix(@message), @argument); }
        void global::NLog.ILogger.Fatal(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Int64 @argument) { inner.Fatal(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Fatal(global::System.String @message, global::System.Int64 @argument) { inner.Fatal(Prefix(@message), @argument); }
        void global::NLog.ILogger.Fatal(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Single @argument) { inner.Fatal(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Fatal(global::System.String @message, global::System.Single @argument) { inner.Fatal(Prefix(@message), @argument); }
        void global::NLog.ILogger.Fatal(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Double @argument) { inner.Fatal(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Fatal(global::System.String @message, global::System.Double @argument) { inner.Fatal(Prefix(@message), @argument); }
        void global::NLog.ILogger.Fatal(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Decimal @argument) { inner.Fatal(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Fatal(global::System.String @message, global::System.Decimal @argument) { inner.Fatal(Prefix(@message), @argument); }
        void global::NLog.ILogger.Fatal(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Object @argument) { inner.Fatal(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Fatal(global::System.String @message, global::System.Object @argument) { inner.Fatal(Prefix(@message), @argument); }
        void global::NLog.ILogger.Fatal(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.SByte @argument) { inner.Fatal(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Fatal(global::System.String @message, global::System.SByte @argument) { inner.Fatal(Prefix(@message), @argument); }
        void global::NLog.ILogger.Fatal(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.UInt32 @argument) { inner.Fatal(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Fatal(global::System.String @message, global::System.UInt32 @argument) { inner.Fatal(Prefix(@message), @argument); }
        void global::NLog.ILogger.Fatal(global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.UInt64 @argument) { inner.Fatal(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Fatal(global::System.String @message, global::System.UInt64 @argument) { inner.Fatal(Prefix(@message), @argument); }
        void global::NLog.ILogger.Trace<T>(T @value) { inner.Trace<T>(@value); }
        void global::NLog.ILogger.Trace<T>(global::System.IFormatProvider @formatProvider, T @value) { inner.Trace<T>(@formatProvider, @value); }
        void global::NLog.ILogger.Trace(global::NLog.LogMessageGenerator @messageFunc) { inner.Trace(Prefix(@messageFunc)); }
        void global::NLog.ILogger.TraceException(global::System.String @message, global::System.Exception @exception) { inner.TraceException(Prefix(@message), @exception); }
        void global::NLog.ILogger.Trace(global::System.Exception @exception, global::System.String @message) { inner.Trace(@exception, Prefix(@message)); }
        void global::NLog.ILogger.Trace(global::System.Exception @exception, global::System.String @message, params global::System.Object[] @args) { inner.Trace(@exception, Prefix(@message), @args); }
        void global::NLog.ILogger.Trace(global::System.Exception @exception, global::System.IFormatProvider @formatProvider, global::System.String @message, params global::System.Object[] @args) { inner.Trace(@exception, @formatProvider, Prefix(@message), @args); }
        void global::NLog.ILogger.Trace(global::System.IFormatProvider @formatProvider, global::System.String @message, params global::System.Object[] @args) { inner.Trace(@formatProvider, Prefix(@message), @args); }
        void global::NLog.ILogger.Trace(global::System.String @message) { inner.Trace(Prefix(@message)); }
        void global::NLog.ILogger.Trace(global::System.String @message, params global::System.Object[] @args) { inner.Trace(Prefix(@message), @args); }
        void global::NLog.ILogger.Trace(global::System.String @message, global::System.Exception @exception) { inner.Trace(Prefix(@message), @exception); }
        void global::NLog.ILogger.Trace<TArgument>(global::System.IFormatProvider @formatProvider, global::System.String @message, TArgument @argument) { inner.Trace<TArgument>(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Trace<TArgument>(global::System.String @message, TArgument @argument) { inner.Trace<TArgument>(Prefix(@message), @argument); }
        void global::NLog.ILogger.Trace<TArgument1, TArgument2>(global::System.IFormatProvider @formatProvider, global::System.String @message, TArgument1 @argument1, TArgument2 @argument2) { inner.Trace<TArgument1, TArgument2>(@formatProvider, Prefix(@message), @argument1, @argument2); }
        void global::NLog.ILogger.Trace<TArgument1, TArgument2>(global::System.String @message, TArgument1 @argument1, TArgument2 @argument2) { inner.Trace<TArgument1, TArgument2>(Prefix(@message), @argument1, @argument2); }
        void global::NLog.ILogger.Trace<TArgument1, TArgument2, TArgument3>(global::System.IFormatProvider @formatProvider, global::System.String @message, TArgument1 @argument1, TArgument2 @argument2, TArgument3 @argument3) { inner.Trace<TArgument1, TArgument2, TArgument3>(@formatProvider, Prefix(@message), @argument1, @argument2, @argument3); }
        void global::NLog.ILogger.Trace<TArgument1, TArgument2, TArgument3>(global::System.String @message, TArgument1 @argument1, TArgument2 @argument2, TArgument3 @argument3) { inner.Trace<TArgument1, TArgument2, TArgument3>(Prefix(@message), @argument1, @argument2, @argument3); }
        void global::NLog.ILogger.Debug<T>(T @value) { inner.Debug<T>(@value); }
        void global::NLog.ILogger.Debug<T>(global::System.IFormatProvider @formatProvider, T @value) { inner.Debug<T>(@formatProvider, @value); }
        void global::NLog.ILogger.Debug(global::NLog.LogMessageGenerator @messageFunc) { inner.Debug(Prefix(@messageFunc)); }
        void global::NLog.ILogger.DebugException(global::System.String @message, global::System.Exception @exception) { inner.DebugException(Prefix(@message), @exception); }
        void global::NLog.ILogger.Debug(global::System.Exception @exception, global::System.String @message) { inner.Debug(@exception, Prefix(@message)); }
        void global::NLog.ILogger.Debug(global::System.Exception @exception, global::System.String @message, params global::System.Object[] @args) { inner.Debug(@exception, Prefix(@message), @args); }
        void global::NLog.ILogger.Debug(global::System.Exception @exception, global::System.IFormatProvider @formatProvider, global::System.String @message, params global::System.Object[] @args) { inner.Debug(@exception, @formatProvider, Prefix(@message), @args); }
        void global::NLog.ILogger.Debug(global::System.IFormatProvider @formatProvider, global::System.String @message, params global::System.Object[] @args) { inner.Debug(@formatProvider, Prefix(@message), @args); }
        void global::NLog.ILogger.Debug(global::System.String @message) { inner.Debug(Prefix(@message)); }
        void global::NLog.ILogger.Debug(global::System.String @message, params global::System.Object[] @args) { inner.Debug(Prefix(@message), @args); }
        void global::NLog.ILogger.Debug(global::System.String @message, global::System.Exception @exception) { inner.Debug(Prefix(@message), @exception); }
        void global::NLog.ILogger.Debug<TArgument>(global::System.IFormatProvider @formatProvider, global::System.String @message, TArgument @argument) { inner.Debug<TArgument>(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Debug<TArgument>(global::System.String @message, TArgument @argument) { inner.Debug<TArgument>(Prefix(@message), @argument); }
        void global::NLog.ILogger.Debug<TArgument1, TArgument2>(global::System.IFormatProvider @formatProvider, global::System.String @message, TArgument1 @argument1, TArgument2 @argument2) { inner.Debug<TArgument1, TArgument2>(@formatProvider, Prefix(@message), @argument1, @argument2); }
        void global::NLog.ILogger.Debug<TArgument1, TArgument2>(global::System.String @message, TArgument1 @argument1, TArgument2 @argument2) { inner.Debug<TArgument1, TArgument2>(Prefix(@message), @argument1, @argument2); }
        void global::NLog.ILogger.Debug<TArgument1, TArgument2, TArgument3>(global::System.IFormatProvider @formatProvider, global::System.String @message, TArgument1 @argument1, TArgument2 @argument2, TArgument3 @argument3) { inner.Debug<TArgument1, TArgument2, TArgument3>(@formatProvider, Prefix(@message), @argument1, @argument2, @argument3); }
        void global::NLog.ILogger.Debug<TArgument1, TArgument2, TArgument3>(global::System.String @message, TArgument1 @argument1, TArgument2 @argument2, TArgument3 @argument3) { inner.Debug<TArgument1, TArgument2, TArgument3>(Prefix(@message), @argument1, @argument2, @argument3); }
        void global::NLog.ILogger.Info<T>(T @value) { inner.Info<T>(@value); }
        void global::NLog.ILogger.Info<T>(global::System.IFormatProvider @formatProvider, T @value) { inner.Info<T>(@formatProvider, @value); }
        void global::NLog.ILogger.Info(global::NLog.LogMessageGenerator @messageFunc) { inner.Info(Prefix(@messageFunc)); }
        void global::NLog.ILogger.InfoException(global::System.String @message, global::System.Exception @exception) { inner.InfoException(Prefix(@message), @exception); }
        void global::NLog.ILogger.Info(global::System.Exception @exception, global::System.String @message) { inner.Info(@exception, Prefix(@message)); }
        void global::NLog.ILogger.Info(global::System.Exception @exception, global::System.String @message, params global::System.Object[] @args) { inner.Info(@exception, Prefix(@message), @args); }
        void global::NLog.ILogger.Info(global::System.Exception @exception, global::System.IFormatProvider @formatProvider, global::System.String @message, params global::System.Object[] @args) { inner.Info(@exception, @formatProvider, Prefix(@message), @args); }
        void global::NLog.ILogger.Info(global::System.IFormatProvider @formatProvider, global::System.String @message, params global::System.Object[] @args) { inner.Info(@formatProvider, Prefix(@message), @args); }
        void global::NLog.ILogger.Info(global::System.String @message) { inner.Info(Prefix(@message)); }
        void global::NLog.ILogger.Info(global::System.String @message, params global::System.Object[] @args) { inner.Info(Prefix(@message), @args); }
        void global::NLog.ILogger.Info(global::System.String @message, global::System.Exception @exception) { inner.Info(Prefix(@message), @exception); }
        void global::NLog.ILogger.Info<TArgument>(global::System.IFormatProvider @formatProvider, global::System.String @message, TArgument @argument) { inner.Info<TArgument>(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Info<TArgument>(global::System.String @message, TArgument @argument) { inner.Info<TArgument>(Prefix(@message), @argument); }
        void global::NLog.ILogger.Info<TArgument1, TArgument2>(global::System.IFormatProvider @formatProvider, global::System.String @message, TArgument1 @argument1, TArgument2 @argument2) { inner.Info<TArgument1, TArgument2>(@formatProvider, Prefix(@message), @argument1, @argument2); }
        void global::NLog.ILogger.Info<TArgument1, TArgument2>(global::System.String @message, TArgument1 @argument1, TArgument2 @argument2) { inner.Info<TArgument1, TArgument2>(Prefix(@message), @argument1, @argument2); }
        void global::NLog.ILogger.Info<TArgument1, TArgument2, TArgument3>(global::System.IFormatProvider @formatProvider, global::System.String @message, TArgument1 @argument1, TArgument2 @argument2, TArgument3 @argument3) { inner.Info<TArgument1, TArgument2, TArgument3>(@formatProvider, Prefix(@message), @argument1, @argument2, @argument3); }
        void global::NLog.ILogger.Info<TArgument1, TArgument2, TArgument3>(global::System.String @message, TArgument1 @argument1, TArgument2 @argument2, TArgument3 @argument3) { inner.Info<TArgument1, TArgument2, TArgument3>(Prefix(@message), @argument1, @argument2, @argument3); }
        void global::NLog.ILogger.Warn<T>(T @value) { inner.Warn<T>(@value); }
        void global::NLog.ILogger.Warn<T>(global::System.IFormatProvider @formatProvider, T @value) { inner.Warn<T>(@formatProvider, @value); }
        void global::NLog.ILogger.Warn(global::NLog.LogMessageGenerator @messageFunc) { inner.Warn(Prefix(@messageFunc)); }
        void global::NLog.ILogger.WarnException(global::System.String @message, global::System.Exception @exception) { inner.WarnException(Prefix(@message), @exception); }
        void global::NLog.ILogger.Warn(global::System.Exception @exception, global::System.String @message) { inner.Warn(@exception, Prefix(@message)); }
        void global::NLog.ILogger.Warn(global::System.Exception @exception, global::System.String @message, params global::System.Object[] @args) { inner.Warn(@exception, Prefix(@message), @args); }
        void global::NLog.ILogger.Warn(global::System.Exception @exception, global::System.IFormatProvider @formatProvider, global::System.String @message, params global::System.Object[] @args) { inner.Warn(@exception, @formatProvider, Prefix(@message), @args); }
        void global::NLog.ILogger.Warn(global::System.IFormatProvider @formatProvider, global::System.String @message, params global::System.Object[] @args) { inner.Warn(@formatProvider, Prefix(@message), @args); }
        void global::NLog.ILogger.Warn(global::System.String @message) { inner.Warn(Prefix(@message)); }
        void global::NLog.ILogger.Warn(global::System.String @message, params global::System.Object[] @args) { inner.Warn(Prefix(@message), @args); }
        void global::NLog.ILogger.Warn(global::System.String @message, global::System.Exception @exception) { inner.Warn(Prefix(@message), @exception); }
        void global::NLog.ILogger.Warn<TArgument>(global::System.IFormatProvider @formatProvider, global::System.String @message, TArgument @argument) { inner.Warn<TArgument>(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Warn<TArgument>(global::System.String @message, TArgument @argument) { inner.Warn<TArgument>(Prefix(@message), @argument); }
        void global::NLog.ILogger.Warn<TArgument1, TArgument2>(global::System.IFormatProvider @formatProvider, global::System.String @message, TArgument1 @argument1, TArgument2 @argument2) { inner.Warn<TArgument1, TArgument2>(@formatProvider, Prefix(@message), @argument1, @argument2); }
        void global::NLog.ILogger.Warn<TArgument1, TArgument2>(global::System.String @message, TArgument1 @argument1, TArgument2 @argument2) { inner.Warn<TArgument1, TArgument2>(Prefix(@message), @argument1, @argument2); }
        void global::NLog.ILogger.Warn<TArgument1, TArgument2, TArgument3>(global::System.IFormatProvider @formatProvider, global::System.String @message, TArgument1 @argument1, TArgument2 @argument2, TArgument3 @argument3) { inner.Warn<TArgument1, TArgument2, TArgument3>(@formatProvider, Prefix(@message), @argument1, @argument2, @argument3); }
        void global::NLog.ILogger.Warn<TArgument1, TArgument2, TArgument3>(global::System.String @message, TArgument1 @argument1, TArgument2 @argument2, TArgument3 @argument3) { inner.Warn<TArgument1, TArgument2, TArgument3>(Prefix(@message), @argument1, @argument2, @argument3); }
        void global::NLog.ILogger.Error<T>(T @value) { inner.Error<T>(@value); }
        void global::NLog.ILogger.Error<T>(global::System.IFormatProvider @formatProvider, T @value) { inner.Error<T>(@formatProvider, @value); }
        void global::NLog.ILogger.Error(global::NLog.LogMessageGenerator @messageFunc) { inner.Error(Prefix(@messageFunc)); }
        void global::NLog.ILogger.ErrorException(global::System.String @message, global::System.Exception @exception) { inner.ErrorException(Prefix(@message), @exception); }
        void global::NLog.ILogger.Error(global::System.Exception @exception, global::System.String @message) { inner.Error(@exception, Prefix(@message)); }
        void global::NLog.ILogger.Error(global::System.Exception @exception, global::System.String @message, params global::System.Object[] @args) { inner.Error(@exception, Prefix(@message), @args); }
        void global::NLog.ILogger.Error(global::System.Exception @exception, global::System.IFormatProvider @formatProvider, global::System.String @message, params global::System.Object[] @args) { inner.Error(@exception, @formatProvider, Prefix(@message), @args); }
        void global::NLog.ILogger.Error(global::System.IFormatProvider @formatProvider, global::System.String @message, params global::System.Object[] @args) { inner.Error(@formatProvider, Prefix(@message), @args); }
        void global::NLog.ILogger.Error(global::System.String @message) { inner.Error(Prefix(@message)); }
        void global::NLog.ILogger.Error(global::System.String @message, params global::System.Object[] @args) { inner.Error(Prefix(@message), @args); }
        void global::NLog.ILogger.Error(global::System.String @message, global::System.Exception @exception) { inner.Error(Prefix(@message), @exception); }
        void global::NLog.ILogger.Error<TArgument>(global::System.IFormatProvider @formatProvider, global::System.String @message, TArgument @argument) { inner.Error<TArgument>(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Error<TArgument>(global::System.String @message, TArgument @argument) { inner.Error<TArgument>(Prefix(@message), @argument); }
        void global::NLog.ILogger.Error<TArgument1, TArgument2>(global::System.IFormatProvider @formatProvider, global::System.String @message, TArgument1 @argument1, TArgument2 @argument2) { inner.Error<TArgument1, TArgument2>(@formatProvider, Prefix(@message), @argument1, @argument2); }
        void global::NLog.ILogger.Error<TArgument1, TArgument2>(global::System.String @message, TArgument1 @argument1, TArgument2 @argument2) { inner.Error<TArgument1, TArgument2>(Prefix(@message), @argument1, @argument2); }
        void global::NLog.ILogger.Error<TArgument1, TArgument2, TArgument3>(global::System.IFormatProvider @formatProvider, global::System.String @message, TArgument1 @argument1, TArgument2 @argument2, TArgument3 @argument3) { inner.Error<TArgument1, TArgument2, TArgument3>(@formatProvider, Prefix(@message), @argument1, @argument2, @argument3); }
        void global::NLog.ILogger.Error<TArgument1, TArgument2, TArgument3>(global::System.String @message, TArgument1 @argument1, TArgument2 @argument2, TArgument3 @argument3) { inner.Error<TArgument1, TArgument2, TArgument3>(Prefix(@message), @argument1, @argument2, @argument3); }
        void global::NLog.ILogger.Fatal<T>(T @value) { inner.Fatal<T>(@value); }
        void global::NLog.ILogger.Fatal<T>(global::System.IFormatProvider @formatProvider, T @value) { inner.Fatal<T>(@formatProvider, @value); }
        void global::NLog.ILogger.Fatal(global::NLog.LogMessageGenerator @messageFunc) { inner.Fatal(Prefix(@messageFunc)); }
        void global::NLog.ILogger.FatalException(global::System.String @message, global::System.Exception @exception) { inner.FatalException(Prefix(@message), @exception); }
        void global::NLog.ILogger.Fatal(global::System.Exception @exception, global::System.String @message) { inner.Fatal(@exception, Prefix(@message)); }
        void global::NLog.ILogger.Fatal(global::System.Exception @exception, global::System.String @message, params global::System.Object[] @args) { inner.Fatal(@exception, Prefix(@message), @args); }
        void global::NLog.ILogger.Fatal(global::System.Exception @exception, global::System.IFormatProvider @formatProvider, global::System.String @message, params global::System.Object[] @args) { inner.Fatal(@exception, @formatProvider, Prefix(@message), @args); }
        void global::NLog.ILogger.Fatal(global::System.IFormatProvider @formatProvider, global::System.String @message, params global::System.Object[] @args) { inner.Fatal(@formatProvider, Prefix(@message), @args); }
        void global::NLog.ILogger.Fatal(global::System.String @message) { inner.Fatal(Prefix(@message)); }
        void global::NLog.ILogger.Fatal(global::System.String @message, params global::System.Object[] @args) { inner.Fatal(Prefix(@message), @args); }
        void global::NLog.ILogger.Fatal(global::System.String @message, global::System.Exception @exception) { inner.Fatal(Prefix(@message), @exception); }
        void global::NLog.ILogger.Fatal<TArgument>(global::System.IFormatProvider @formatProvider, global::System.String @message, TArgument @argument) { inner.Fatal<TArgument>(@formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILogger.Fatal<TArgument>(global::System.String @message, TArgument @argument) { inner.Fatal<TArgument>(Prefix(@message), @argument); }
        void global::NLog.ILogger.Fatal<TArgument1, TArgument2>(global::System.IFormatProvider @formatProvider, global::System.String @message, TArgument1 @argument1, TArgument2 @argument2) { inner.Fatal<TArgument1, TArgument2>(@formatProvider, Prefix(@message), @argument1, @argument2); }
        void global::NLog.ILogger.Fatal<TArgument1, TArgument2>(global::System.String @message, TArgument1 @argument1, TArgument2 @argument2) { inner.Fatal<TArgument1, TArgument2>(Prefix(@message), @argument1, @argument2); }
        void global::NLog.ILogger.Fatal<TArgument1, TArgument2, TArgument3>(global::System.IFormatProvider @formatProvider, global::System.String @message, TArgument1 @argument1, TArgument2 @argument2, TArgument3 @argument3) { inner.Fatal<TArgument1, TArgument2, TArgument3>(@formatProvider, Prefix(@message), @argument1, @argument2, @argument3); }
        void global::NLog.ILogger.Fatal<TArgument1, TArgument2, TArgument3>(global::System.String @message, TArgument1 @argument1, TArgument2 @argument2, TArgument3 @argument3) { inner.Fatal<TArgument1, TArgument2, TArgument3>(Prefix(@message), @argument1, @argument2, @argument3); }
        global::System.String global::NLog.ILoggerBase.Name => inner.Name;
        global::NLog.LogFactory global::NLog.ILoggerBase.Factory => inner.Factory;
        event global::System.EventHandler<global::System.EventArgs> global::NLog.ILoggerBase.LoggerReconfigured { add { inner.LoggerReconfigured += value; } remove { inner.LoggerReconfigured -= value; } }
        void global::NLog.ILoggerBase.Log(global::NLog.LogLevel @level, global::System.Object @value) { inner.Log(@level, @value); }
        void global::NLog.ILoggerBase.Log(global::NLog.LogLevel @level, global::System.IFormatProvider @formatProvider, global::System.Object @value) { inner.Log(@level, @formatProvider, @value); }
        void global::NLog.ILoggerBase.Log(global::NLog.LogLevel @level, global::System.String @message, global::System.Object @arg1, global::System.Object @arg2) { inner.Log(@level, Prefix(@message), @arg1, @arg2); }
        void global::NLog.ILoggerBase.Log(global::NLog.LogLevel @level, global::System.String @message, global::System.Object @arg1, global::System.Object @arg2, global::System.Object @arg3) { inner.Log(@level, Prefix(@message), @arg1, @arg2, @arg3); }
        void global::NLog.ILoggerBase.Log(global::NLog.LogLevel @level, global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Boolean @argument) { inner.Log(@level, @formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILoggerBase.Log(global::NLog.LogLevel @level, global::System.String @message, global::System.Boolean @argument) { inner.Log(@level, Prefix(@message), @argument); }
        void global::NLog.ILoggerBase.Log(global::NLog.LogLevel @level, global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Char @argument) { inner.Log(@level, @formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILoggerBase.Log(global::NLog.LogLevel @level, global::System.String @message, global::System.Char @argument) { inner.Log(@level, Prefix(@message), @argument); }
        void global::NLog.ILoggerBase.Log(global::NLog.LogLevel @level, global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Byte @argument) { inner.Log(@level, @formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILoggerBase.Log(global::NLog.LogLevel @level, global::System.String @message, global::System.Byte @argument) { inner.Log(@level, Prefix(@message), @argument); }
        void global::NLog.ILoggerBase.Log(global::NLog.LogLevel @level, global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.String @argument) { inner.Log(@level, @formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILoggerBase.Log(global::NLog.LogLevel @level, global::System.String @message, global::System.String @argument) { inner.Log(@level, Prefix(@message), @argument); }
        void global::NLog.ILoggerBase.Log(global::NLog.LogLevel @level, global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Int32 @argument) { inner.Log(@level, @formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILoggerBase.Log(global::NLog.LogLevel @level, global::System.String @message, global::System.Int32 @argument) { inner.Log(@level, Prefix(@message), @argument); }
        void global::NLog.ILoggerBase.Log(global::NLog.LogLevel @level, global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Int64 @argument) { inner.Log(@level, @formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILoggerBase.Log(global::NLog.LogLevel @level, global::System.String @message, global::System.Int64 @argument) { inner.Log(@level, Prefix(@message), @argument); }
        void global::NLog.ILoggerBase.Log(global::NLog.LogLevel @level, global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Single @argument) { inner.Log(@level, @formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILoggerBase.Log(global::NLog.LogLevel @level, global::System.String @message, global::System.Single @argument) { inner.Log(@level, Prefix(@message), @argument); }
        void global::NLog.ILoggerBase.Log(global::NLog.LogLevel @level, global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Double @argument) { inner.Log(@level, @formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILoggerBase.Log(global::NLog.LogLevel @level, global::System.String @message, global::System.Double @argument) { inner.Log(@level, Prefix(@message), @argument); }
        void global::NLog.ILoggerBase.Log(global::NLog.LogLevel @level, global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Decimal @argument) { inner.Log(@level, @formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILoggerBase.Log(global::NLog.LogLevel @level, global::System.String @message, global::System.Decimal @argument) { inner.Log(@level, Prefix(@message), @argument); }
        void global::NLog.ILoggerBase.Log(global::NLog.LogLevel @level, global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.Object @argument) { inner.Log(@level, @formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILoggerBase.Log(global::NLog.LogLevel @level, global::System.String @message, global::System.Object @argument) { inner.Log(@level, Prefix(@message), @argument); }
        void global::NLog.ILoggerBase.Log(global::NLog.LogLevel @level, global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.SByte @argument) { inner.Log(@level, @formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILoggerBase.Log(global::NLog.LogLevel @level, global::System.String @message, global::System.SByte @argument) { inner.Log(@level, Prefix(@message), @argument); }
        void global::NLog.ILoggerBase.Log(global::NLog.LogLevel @level, global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.UInt32 @argument) { inner.Log(@level, @formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILoggerBase.Log(global::NLog.LogLevel @level, global::System.String @message, global::System.UInt32 @argument) { inner.Log(@level, Prefix(@message), @argument); }
        void global::NLog.ILoggerBase.Log(global::NLog.LogLevel @level, global::System.IFormatProvider @formatProvider, global::System.String @message, global::System.UInt64 @argument) { inner.Log(@level, @formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILoggerBase.Log(global::NLog.LogLevel @level, global::System.String @message, global::System.UInt64 @argument) { inner.Log(@level, Prefix(@message), @argument); }
        global::System.Boolean global::NLog.ILoggerBase.IsEnabled(global::NLog.LogLevel @level) { return inner.IsEnabled(@level); }
        void global::NLog.ILoggerBase.Log(global::NLog.LogEventInfo @logEvent) { inner.Log(Prefix(@logEvent)); }
        void global::NLog.ILoggerBase.Log(global::System.Type @wrapperType, global::NLog.LogEventInfo @logEvent) { inner.Log(@wrapperType, Prefix(@logEvent)); }
        void global::NLog.ILoggerBase.Log<T>(global::NLog.LogLevel @level, T @value) { inner.Log<T>(@level, @value); }
        void global::NLog.ILoggerBase.Log<T>(global::NLog.LogLevel @level, global::System.IFormatProvider @formatProvider, T @value) { inner.Log<T>(@level, @formatProvider, @value); }
        void global::NLog.ILoggerBase.Log(global::NLog.LogLevel @level, global::NLog.LogMessageGenerator @messageFunc) { inner.Log(@level, Prefix(@messageFunc)); }
        void global::NLog.ILoggerBase.LogException(global::NLog.LogLevel @level, global::System.String @message, global::System.Exception @exception) { inner.LogException(@level, Prefix(@message), @exception); }
        void global::NLog.ILoggerBase.Log(global::NLog.LogLevel @level, global::System.Exception @exception, global::System.String @message, params global::System.Object[] @args) { inner.Log(@level, @exception, Prefix(@message), @args); }
        void global::NLog.ILoggerBase.Log(global::NLog.LogLevel @level, global::System.Exception @exception, global::System.IFormatProvider @formatProvider, global::System.String @message, params global::System.Object[] @args) { inner.Log(@level, @exception, @formatProvider, Prefix(@message), @args); }
        void global::NLog.ILoggerBase.Log(global::NLog.LogLevel @level, global::System.IFormatProvider @formatProvider, global::System.String @message, params global::System.Object[] @args) { inner.Log(@level, @formatProvider, Prefix(@message), @args); }
        void global::NLog.ILoggerBase.Log(global::NLog.LogLevel @level, global::System.String @message) { inner.Log(@level, Prefix(@message)); }
        void global::NLog.ILoggerBase.Log(global::NLog.LogLevel @level, global::System.String @message, params global::System.Object[] @args) { inner.Log(@level, Prefix(@message), @args); }
        void global::NLog.ILoggerBase.Log(global::NLog.LogLevel @level, global::System.String @message, global::System.Exception @exception) { inner.Log(@level, Prefix(@message), @exception); }
        void global::NLog.ILoggerBase.Log<TArgument>(global::NLog.LogLevel @level, global::System.IFormatProvider @formatProvider, global::System.String @message, TArgument @argument) { inner.Log<TArgument>(@level, @formatProvider, Prefix(@message), @argument); }
        void global::NLog.ILoggerBase.Log<TArgument>(global::NLog.LogLevel @level, global::System.String @message, TArgument @argument) { inner.Log<TArgument>(@level, Prefix(@message), @argument); }
        void global::NLog.ILoggerBase.Log<TArgument1, TArgument2>(global::NLog.LogLevel @level, global::System.IFormatProvider @formatProvider, global::System.String @message, TArgument1 @argument1, TArgument2 @argument2) { inner.Log<TArgument1, TArgument2>(@level, @formatProvider, Prefix(@message), @argument1, @argument2); }
        void global::NLog.ILoggerBase.Log<TArgument1, TArgument2>(global::NLog.LogLevel @level, global::System.String @message, TArgument1 @argument1, TArgument2 @argument2) { inner.Log<TArgument1, TArgument2>(@level, Prefix(@message), @argument1, @argument2); }
        void global::NLog.ILoggerBase.Log<TArgument1, TArgument2, TArgument3>(global::NLog.LogLevel @level, global::System.IFormatProvider @formatProvider, global::System.String @message, TArgument1 @argument1, TArgument2 @argument2, TArgument3 @argument3) { inner.Log<TArgument1, TArgument2, TArgument3>(@level, @formatProvider, Prefix(@message), @argument1, @argument2, @argument3); }
        void global::NLog.ILoggerBase.Log<TArgument1, TArgument2, TArgument3>(global::NLog.LogLevel @level, global::System.String @message, TArgument1 @argument1, TArgument2 @argument2, TArgument3 @argument3) { inner.Log<TArgument1, TArgument2, TArgument3>(@level, Prefix(@message), @argument1, @argument2, @argument3); }
        void global::NLog.ISuppress.Swallow(global::System.Action @action) { inner.Swallow(@action); }
        T global::NLog.ISuppress.Swallow<T>(global::System.Func<T> @func) { return inner.Swallow<T>(@func); }
        T global::NLog.ISuppress.Swallow<T>(global::System.Func<T> @func, T @fallback) { return inner.Swallow<T>(@func, @fallback); }
        void global::NLog.ISuppress.Swallow(global::System.Threading.Tasks.Task @task) { inner.Swallow(@task); }
        global::System.Threading.Tasks.Task global::NLog.ISuppress.SwallowAsync(global::System.Threading.Tasks.Task @task) { return inner.SwallowAsync(@task); }
        global::System.Threading.Tasks.Task global::NLog.ISuppress.SwallowAsync(global::System.Func<global::System.Threading.Tasks.Task> @asyncAction) { return inner.SwallowAsync(@asyncAction); }
        global::System.Threading.Tasks.Task<TResult> global::NLog.ISuppress.SwallowAsync<TResult>(global::System.Func<global::System.Threading.Tasks.Task<TResult>> @asyncFunc) { return inner.SwallowAsync<TResult>(@asyncFunc); }
        global::System.Threading.Tasks.Task<TResult> global::NLog.ISuppress.SwallowAsync<TResult>(global::System.Func<global::System.Threading.Tasks.Task<TResult>> @asyncFunc, TResult @fallback) { return inner.SwallowAsync<TResult>(@asyncFunc, @fallback); }
    }
}
