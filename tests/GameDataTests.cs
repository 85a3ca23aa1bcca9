// J1: the game data through Main: records by schema and key, saved changes across a start, resets, GDECrypto.
using System.IO;
using System.Security.Cryptography;
using System.Text;
using GameDataEditor;
using Xunit;

public class GameDataTests : GameTest
{
    [Fact]
    public void DataLoadsAndChangesOutliveARestartUntilReset()
    {
        Main main = Main.Sington();
        Assert.True(main.GetKeysBySchema("Car").Count >= 5);
        Assert.True(main.GetCarData("Car1").isunlcok);
        Assert.False(main.GetCarData("Car3").isunlcok);
        // The starting money is kept so that both checks after the restarts are relative to it,
        // whatever the bundled data holds.
        int money = main.GetUserData().money;

        // The test expects this assignment alone to be saved, because nothing else persists level
        // 2 before the restart.
        main.GetNowLevelData(2).isunlcok = true;
        main.SpendCash(500);
        Restart();

        main = Main.Sington();
        Assert.True(main.GetNowLevelData(2).isunlcok);
        Assert.Equal(money - 500, main.GetUserData().money);

        // ResetAll on each record is expected to return its saved values to the bundled defaults.
        // After the next start, level 2 should be locked and money should equal the first reading.
        main.GetNowLevelData(2).ResetAll();
        main.GetUserData().ResetAll();
        Restart();
        Assert.False(Main.Sington().GetNowLevelData(2).isunlcok);
        Assert.Equal(money, Main.Sington().GetUserData().money);
    }

    [Fact]
    public void CryptoDecryptsWhatItsKeyEncryptedAndGivesEmptyForOtherBytes()
    {
        // Pass, salt and IV are fixed so the test can derive the key itself, a 32-byte Rfc2898 key
        // for AES-256, and expect GDECrypto to use the same derivation.
        GDECrypto crypto = new GDECrypto { Pass = "gde pass", Salt = Encoding.UTF8.GetBytes("salt1234"), IV = new byte[16] };
        byte[] key = new Rfc2898DeriveBytes(crypto.Pass, crypto.Salt).GetBytes(32);
        using (Aes aes = Aes.Create())
        {
            string text = "{\"Car1\":{\"money\":20000,\"upDateMoney\":1000,\"buycarkeykey\":\"car1\"}}";
            byte[] plain = Encoding.UTF8.GetBytes(text);
            Assert.Equal(text, crypto.Decrypt(aes.CreateEncryptor(key, crypto.IV).TransformFinalBlock(plain, 0, plain.Length)));
        }
        // Three bytes are not a whole 16-byte AES block, so decryption cannot succeed. The test
        // expects an empty string here, not an exception.
        Assert.Equal("", crypto.Decrypt(new byte[] { 1, 2, 3 }));
    }
}
