/*
 * Builds the four message subclasses from an id, time and text, copying the values as given;
 * CreateTextMessage and CreateFileMessage pick sent or received from isSent. None of these methods
 * sets Chat, so the caller links each message to its ChatHistory.
 */
using System;

namespace VeldaRel.UI {
	public static class ChatMessageFactory {
		public static ChatMessage CreateSentMessage(Guid id, DateTime date, string text) {
			return new SentMessage() {
				Id = id,
				Date = date,
				Text = text
			};
		}

		public static ChatMessage CreateReceivedMessage(Guid id, DateTime date, string text) {
			return new ReceivedMessage() {
				Id = id,
				Date = date,
				Text = text
			};
		}

		/// <summary>
		/// For example, isSent false gives a ReceivedMessage.
		/// </summary>
		public static ChatMessage CreateTextMessage(Guid id, DateTime date, string text, bool isSent) {
			return isSent ?
				CreateSentMessage(id, date, text) :
				CreateReceivedMessage(id, date, text);
		}

		/// <summary>
		/// The file goes into Text, the only string field a message has.
		/// </summary>
		public static ChatMessage CreateSentFile(Guid id, DateTime date, string file) {
			return new SentFile() {
				Id = id,
				Date = date,
				Text = file
			};
		}

		public static ChatMessage CreateReceivedFile(Guid id, DateTime date, string file) {
			return new ReceivedFile() {
				Id = id,
				Date = date,
				Text = file
			};
		}

		public static ChatMessage CreateFileMessage(Guid id, DateTime date, string file, bool isSent) {
			return isSent ?
				CreateSentFile(id, date, file) :
				CreateReceivedFile(id, date, file);
		}
	}
}
