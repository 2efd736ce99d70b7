/*
 * Parses a command that carries a settings password and a serialized phone book, then copies the
 * entries and call flags out of the CommonPhoneBook returned by CommonPhoneBook.DeSerialize.
 */
using System;

namespace TaskInfo
{
    public class SetPhoneBook
    {

        bool isReady;

        public string PasswordSettings
        {
            get
            {
                return passwordSettings;
            }
        }
        public bool IsReady
        {
            get
            {
                return isReady;
            }
        }
        public ItemPhoneBook[] arrayItemPhoneBook
        {
            get { return arrayItemPhoneBook1; }
        }

        public bool IsRandomNumber
        {
            get { return isRandomNumber; }
        }
        public bool IsOutputCall
        {
            get { return isOutputCall; }
        }

        string passwordSettings = string.Empty;
        ItemPhoneBook[] arrayItemPhoneBook1 = null;
        bool isRandomNumber;
        bool isOutputCall;
        public SetPhoneBook(string data)
        {
            try
            {
                string[] Commands = data.Split(new char[] { ',' });
                // The split happens at every comma, so the count is 3 only if the serialized phone
                // book in field 2 contains no comma itself. Otherwise nothing is read and IsReady
                // stays false.
                if (Commands.Length == 3)
                {
                    passwordSettings = Commands[1];
                    CommonPhoneBook comonPhoneBook = CommonPhoneBook.DeSerialize(Commands[2]);

                    // A null result leaves both flags false and the array null, while
                    // PasswordSettings has already been set.
                    if (comonPhoneBook != null)
                    {
                        isOutputCall = comonPhoneBook.IsOutputCall;
                        arrayItemPhoneBook1 = comonPhoneBook.arrayItemPhoneBook;
                        isRandomNumber = comonPhoneBook.IsRandomNumber;

                        isReady = true;
                    }


                }

            }
            catch
            {
                // On any exception the entry array is cleared, but a password read before the
                // failure remains.
                arrayItemPhoneBook1 = null;
            }
        }

    }
}
