/*
 * Callback that transforms a byte buffer, with the flag choosing encryption or decryption.
 */
namespace GooglePlayGames.BasicApi
{
    public delegate byte[] BufferEncrypter(bool encrypt, byte[] data);
}
