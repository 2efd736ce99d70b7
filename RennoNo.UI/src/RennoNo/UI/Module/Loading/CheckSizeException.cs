/*
 * Exception that carries a file name with its expected and real sizes and formats them into a
 * translatable message.
 */
using AGInterfaces;
using System;

namespace RennoNo.UI.Module.Loading
{
    public class CheckSizeException : Exception
    {
        [TranslatableAttribute]
        public string str_Message = SizeCheckLogMessageTranslator.unknownSize;

        public string Filename { get; private set; }
        public int ExpectedSize { get; private set; }
        public int RealSize { get; private set; }

        /// <summary>
        /// Formatted on every read: placeholder {0} is Filename, {1} is ExpectedSize and {2} is
        /// RealSize.
        /// </summary>
        public override string Message => string.Format(str_Message, Filename, ExpectedSize, RealSize);

        public CheckSizeException(string filename, int expectedSize, int realSize)
        {
            Filename = filename;
            RealSize = realSize;
            ExpectedSize = expectedSize;
        }

    }
}
