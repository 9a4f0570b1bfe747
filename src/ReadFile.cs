/*
 * Loads a whole file into memory as a byte array when constructed and can print single bytes in
 * hexadecimal to the console. If reading fails, the error goes to the console and byteArray stays
 * null.
 */
using System;
using System.IO;

namespace CoefficientsCalculation
{
    class ReadFile
    {
        #region Переменные
        public byte[] byteArray;
        public string path = string.Empty;
        #endregion

        #region Конструктор
        public ReadFile(string path) // Конструктор
        {
            this.path = path;
            // Any exception, such as a missing file or no access, is caught, so the constructor
            // never throws and callers must check byteArray.
            try
            {
                byteArray = File.ReadAllBytes(path);
            }
            catch (Exception e)
            {
                Console.WriteLine("MyError:" + e); // Отправка сообщения в журнал,об ошибке открытия файла
            }
        }
        #endregion


        #region Чтение файла
        
        // двоичный код из двоичного файла
        public void ByteArrayWrite(int i)
        {
            // Only null is guarded; an index outside the array still throws
            // IndexOutOfRangeException. A byte value of 255 prints as "ff".
            if (byteArray != null)
                System.Console.WriteLine("byteArray[{0}] = {1}", i, Convert.ToString(byteArray[i], 16));
        }
        #endregion

    }
}
