using System;
using System.Security.Cryptography;

namespace norleVo.Designer
{
    /// <summary>
    /// The trial of the Professional features. The date of the first run is kept in the
    /// settings, encrypted with the program's own key so that it cannot be read or set by hand.
    /// </summary>
    public static class Trial
    {
        const int TrialDays = 30;

        static readonly byte[] Key =
        {
            0x7A, 0xBE, 0xBB, 0xF1, 0xB4, 0xD5, 0xAD, 0xE2, 0xB0, 0x2C, 0x7E, 0x0A, 0xBC, 0x9B, 0x1F, 0x85,
            0x94, 0x4D, 0xE5, 0xDE, 0x15, 0xEE, 0x18, 0xAC, 0x5B, 0x03, 0xC3, 0xE8, 0x00, 0xD9, 0x66, 0x50
        };

        static readonly byte[] IV =
        {
            0x85, 0xFF, 0x8E, 0x78, 0x26, 0x8A, 0xEE, 0x3D, 0x71, 0xDB, 0x10, 0xC9, 0x98, 0x87, 0x34, 0xF0
        };

        /// <summary>
        /// A null date is the first run: the trial starts today and encryptedDate is set to it, for
        /// the settings to store. A date that does not decrypt, or that lies after now (the clock
        /// was turned back), counts as expired. daysRemaining is 0 once the trial is over.
        /// </summary>
        public static bool IsTrialExpired(ref byte[] encryptedDate, ref int daysRemaining)
        {
            DateTime firstRun;

            if (encryptedDate == null)
            {
                firstRun = DateTime.UtcNow.Date;
                encryptedDate = EncryptDate(firstRun);
            }
            else
            {
                try
                {
                    firstRun = DecryptDate(encryptedDate);
                }
                catch (Exception)
                {
                    daysRemaining = 0;
                    return true;
                }
            }

            if (firstRun > DateTime.UtcNow)
            {
                daysRemaining = 0;
                return true;
            }

            daysRemaining = Math.Max(0, TrialDays - (int)(DateTime.UtcNow - firstRun).TotalDays);

            return daysRemaining == 0;
        }

        static byte[] EncryptDate(DateTime date)
        {
            using (Aes aes = Aes.Create())
            using (ICryptoTransform encryptor = aes.CreateEncryptor(Key, IV))
            {
                byte[] ticks = BitConverter.GetBytes(date.Ticks);
                return encryptor.TransformFinalBlock(ticks, 0, ticks.Length);
            }
        }

        static DateTime DecryptDate(byte[] encryptedDate)
        {
            using (Aes aes = Aes.Create())
            using (ICryptoTransform decryptor = aes.CreateDecryptor(Key, IV))
            {
                // Throws for bytes that were not made by EncryptDate (bad length or padding, or
                // ticks out of range).
                return new DateTime(BitConverter.ToInt64(decryptor.TransformFinalBlock(encryptedDate, 0, encryptedDate.Length), 0), DateTimeKind.Utc);
            }
        }
    }
}
