// STAND-IN: a small XTEA cipher in place of the licence library's TeaCrypto, which can't be had
// here. The key is the key text's UTF-8 bytes, cut or zero-padded to 16 bytes; the plain text
// is prefixed with its byte length and zero-padded to whole 8-byte blocks; the cipher text is
// Base64, so it can be stored as text.
using System;
using System.Text;

namespace TeaCrypto
{
    public class XTea
    {
        const uint Delta = 0x9E3779B9;
        const int Cycles = 32;

        static uint[] MakeKey(string Key)
        {
            byte[] KeyBytes = new byte[16];
            byte[] Given = Encoding.UTF8.GetBytes(Key);
            Array.Copy(Given, KeyBytes, Math.Min(Given.Length, 16));
            uint[] K = new uint[4];
            for (int i = 0; i < 4; i++)
                K[i] = BitConverter.ToUInt32(KeyBytes, i * 4);
            return K;
        }

        static void EncryptBlock(byte[] Buf, int Offset, uint[] K)
        {
            uint V0 = BitConverter.ToUInt32(Buf, Offset), V1 = BitConverter.ToUInt32(Buf, Offset + 4), Sum = 0;
            for (int i = 0; i < Cycles; i++)
            {
                V0 += (((V1 << 4) ^ (V1 >> 5)) + V1) ^ (Sum + K[Sum & 3]);
                Sum += Delta;
                V1 += (((V0 << 4) ^ (V0 >> 5)) + V0) ^ (Sum + K[(Sum >> 11) & 3]);
            }
            BitConverter.GetBytes(V0).CopyTo(Buf, Offset);
            BitConverter.GetBytes(V1).CopyTo(Buf, Offset + 4);
        }

        static void DecryptBlock(byte[] Buf, int Offset, uint[] K)
        {
            uint V0 = BitConverter.ToUInt32(Buf, Offset), V1 = BitConverter.ToUInt32(Buf, Offset + 4);
            uint Sum = unchecked(Delta * Cycles);
            for (int i = 0; i < Cycles; i++)
            {
                V1 -= (((V0 << 4) ^ (V0 >> 5)) + V0) ^ (Sum + K[(Sum >> 11) & 3]);
                Sum -= Delta;
                V0 -= (((V1 << 4) ^ (V1 >> 5)) + V1) ^ (Sum + K[Sum & 3]);
            }
            BitConverter.GetBytes(V0).CopyTo(Buf, Offset);
            BitConverter.GetBytes(V1).CopyTo(Buf, Offset + 4);
        }

        public string EncryptString(string Data, string Key)
        {
            byte[] Plain = Encoding.UTF8.GetBytes(Data);
            byte[] Buf = new byte[(Plain.Length + 4 + 7) / 8 * 8];
            BitConverter.GetBytes(Plain.Length).CopyTo(Buf, 0);
            Plain.CopyTo(Buf, 4);
            uint[] K = MakeKey(Key);
            for (int i = 0; i < Buf.Length; i += 8)
                EncryptBlock(Buf, i, K);
            return Convert.ToBase64String(Buf);
        }

        /// <summary>Text that is not a cipher text of this key gives an empty string.</summary>
        public string Decrypt(string Text, string Key)
        {
            byte[] Buf;
            try
            {
                Buf = Convert.FromBase64String(Text);
            }
            catch (FormatException)
            {
                return "";
            }
            if (Buf.Length == 0 || Buf.Length % 8 != 0)
                return "";
            uint[] K = MakeKey(Key);
            for (int i = 0; i < Buf.Length; i += 8)
                DecryptBlock(Buf, i, K);
            int Length = BitConverter.ToInt32(Buf, 0);
            if (Length < 0 || Length > Buf.Length - 4)
                return "";
            return Encoding.UTF8.GetString(Buf, 4, Length);
        }
    }
}
