namespace TordeRix.Crypt
{
    // 摘要:
    //     加密和解密运算所用的模式。
    public enum AESCipherMode
    {
        //
        // 摘要:
        //     密码块链接 (CBC) 模式。
        CBC = 1,
        //
        // 摘要:
        //     电子编码本 (ECB) 模式。
        ECB = 2,
        //
        // 摘要:
        //     输出反馈 (OFB) 模式。
        OFB = 3,
        //
        // 摘要:
        //     密码反馈 (CFB) 模式。
        CFB = 4,
        //
        // 摘要:
        //     密文窃取 (CTS) 模式。
        CTS = 5
    };

    //
    // 摘要:
    //     加密运算所用的填充模式。
    public enum AESPaddingMode
    {
        //
        // 摘要:
        //     不指定加密时要使用的填充。
        None = 1,
        //
        // 摘要:
        //     如 RFC 1423 中所定义，使用 PKCS #7 填充字符串填充要加密的邮件。
        PKCS7 = 2,
        //
        // 摘要:
        //     该邮件已使用零填充。
        Zeros = 3,
        //
        // 摘要:
        //     该邮件使用 ANSIX923 方法填充。
        ANSIX923 = 4,
        //
        // 摘要:
        //     该邮件使用 ISO10126 方法填充。
        ISO10126 = 5
    };

}
