/*
 * Opens a PDF in Adobe Acrobat or Reader and jumps to a given page by sending DDE execute
 * commands. The constructor reads the executable path, the DDE service name and the topic from the
 * registry. It then initializes a client-only DDE instance and creates string handles for the
 * service and topic, which the instance owns until Dispose. Each call to Open connects through
 * Connect's retry loop, sends a DocOpen command and then a DocGoTo command, and disconnects.
 * Dispose or the finalizer frees the two string handles and then uninitializes the DDE instance,
 * at most once.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Microsoft.Win32;

namespace Hand.Fendevio.NenchoDataImport.UI.Lambda
{
    public class AdobeDdeClient : IDisposable
    {
        private readonly string adobeExePath;        // AdobeのパスDDEで使用
        private readonly string acroDdeServer;       // DDEサーバーの名前
        private readonly string acroDdeTopic;        // DDEのトピック
        private readonly uint pidInst;               // DDEサーバーとの接続情報
        private readonly IntPtr hServer;             // DDEサーバーに紐づいているアプリケーションのハンドル
        private readonly IntPtr hTopic;              // DDEでやり取りする内容に関する情報のハンドル
        /// <summary>
        /// Kept in a field so the delegate passed to DdeInitialize stays reachable and is not
        /// garbage-collected while native code can still call it.
        /// </summary>
        private readonly DdeDelegate callback;       // DDEクリエントコールバック
        private bool disposedValue;

        /// <summary>
        /// Connect retries every 200 ms and starts checking the last DDE error only after more than
        /// 3000 ms of sleeps have accumulated. Each execute transaction in Open waits up to 3000
        /// ms.
        /// </summary>
        private static readonly int ConnectionMillisecondsTimeout = 3000;
        private static readonly int ReconnectionMillisecondsInterval = 200;
        private static readonly uint TransactionMillisecondsTimeout = 3000;

        private delegate IntPtr DdeDelegate(uint uType, uint uFmt, IntPtr hconv, IntPtr hsz1, IntPtr hsz2, IntPtr hdata, UIntPtr dwData1, UIntPtr dwData2);

        // 共通定義
        private const int APPCLASS_CLIENTONLY = (0x00000010);

        private const int DMLERR_NO_ERROR = (0);
        /// <summary>
        /// Open treats these three error codes as non-fatal and moves on to the next command. Any
        /// other error code throws.
        /// </summary>
        private const int DMLERR_NO_CONV_ESTABLISHED = (0x400A);
        private const int DMLERR_NOTPROCESSED = (0x4009);
        private const int DMLERR_REENTRANCY = (0x400D);

        /// <summary>
        /// UTF-16 code page, which matches the Encoding.Unicode bytes that Open sends.
        /// </summary>
        private const int CP_WINUNICODE = 1200;
        private const int XTYP_EXECUTE = (0x4050 | 0x0000);

        // DDE用インポート
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern uint DdeInitialize(ref uint pidInst, DdeDelegate pfnCallback, uint afCmd, uint ulRes);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr DdeCreateStringHandle(uint idInst, [MarshalAs(UnmanagedType.LPWStr)] string psz, int iCodePage);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr DdeConnect(uint idInst, IntPtr hszService, IntPtr hszTopic, IntPtr pCC);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr DdeClientTransaction(byte[] pData, uint cbData, IntPtr hConv, IntPtr hszItem, uint wFmt, uint wType, uint dwTimeout, ref uint pdwResult);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern bool DdeFreeDataHandle(IntPtr hData);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern bool DdeDisconnect(IntPtr hConv);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr DdeFreeStringHandle(uint pidInst, IntPtr hsz);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern uint DdeUninitialize(uint pidInst);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern uint DdeGetLastError(uint pidInst);

        // コンストラクタ
        public AdobeDdeClient()
        {
            // DDE接続に必要な情報を取得
            try
            {
                // 1.Adobeインストール先を取得
                using (var regkAdobe = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(@"SOFTWARE\Adobe\Acrobat\Exe"))
                {
                    // Reads the key's default value. A missing key gives null through the ?.
                    // operator, and the emptiness check below rejects it.
                    this.adobeExePath = regkAdobe?.GetValue(string.Empty) as string;
                }

                // 2.アプリケーションを取得（DDEサーバー名）
                using (var regk = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(@"acrobat\shell\open\ddeexec\application"))
                {
                    this.acroDdeServer = regk?.GetValue(string.Empty) as string;
                    // When the registered service is the version 10 viewer name and a Reader 11.0
                    // install path key exists, the service name is switched to the 11 one. The
                    // WOW6432Node branch is chosen whenever either architecture variable holds
                    // something other than x86, for example AMD64.
                    if (this.acroDdeServer == "AcroViewR10")
                    {
                        string arch1 = System.Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE");
                        string arch2 = System.Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432");
                        string path = (string.IsNullOrEmpty(arch1) || arch1 == "x86") 
                            && (string.IsNullOrEmpty(arch2) || arch2 == "x86") ? @"SOFTWARE" : @"SOFTWARE\WOW6432Node";
                        using  (var localKey = Registry.LocalMachine.OpenSubKey(path))
                        {
                            // If the selected HKLM subkey is missing, localKey is null and this
                            // call throws. The catch below turns that into an
                            // AdobeNotFoundException like any other registry failure.
                            using (var regkAdobe11 = localKey.OpenSubKey(@"Adobe\Acrobat Reader\11.0\InstallPath"))
                            {
                                if (regkAdobe11 != null)
                                {
                                    this.acroDdeServer = "AcroViewR11";
                                }
                            }
                        }
                    }
                }

                // 3.トピックを取得（DDEトピック名）
                using (var regk = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(@"acrobat\shell\open\ddeexec\topic"))
                {
                    this.acroDdeTopic = regk?.GetValue(string.Empty) as string;
                }
            }
            catch (Exception ex)
            {
                // Any registry failure is reported with an empty message, and the original
                // exception is kept as the inner exception.
                throw new AdobeNotFoundException("", ex);
            }

            // All three values are required. A null or empty value in any of them is treated as no
            // usable Adobe installation.
            if (string.IsNullOrEmpty(this.adobeExePath) || string.IsNullOrEmpty(this.acroDdeServer) || string.IsNullOrEmpty(this.acroDdeTopic))
            {
                throw new AdobeNotFoundException();
            }

            #region DDE (Dynamic Data Exchange) サーバーと接続
            // DDEクライアント COMコールバック用
            this.callback = new DdeDelegate(this.DdeCallBack);

            // DDEコールバック初期化
            if (DdeInitialize(ref this.pidInst, this.callback, APPCLASS_CLIENTONLY, 0) != DMLERR_NO_ERROR)
            {
                // Nothing has been allocated yet, so this path has nothing to release.
                throw new Exception("DDEの初期化に失敗しました。");
            }

            // DDEサーバーのハンドル作成
            this.hServer = DdeCreateStringHandle(this.pidInst, this.acroDdeServer, CP_WINUNICODE);
            // Each failure path releases what was created before it, in reverse order.
            if (this.hServer == IntPtr.Zero)
            {
                DdeUninitialize(this.pidInst);
                throw new Exception("DDEサーバーのハンドルを作成できませんでした。");
            }

            // DDEトピックのハンドル作成
            this.hTopic = DdeCreateStringHandle(this.pidInst, this.acroDdeTopic, CP_WINUNICODE);
            if (this.hTopic == IntPtr.Zero)
            {
                DdeFreeStringHandle(this.pidInst, this.hServer);
                DdeUninitialize(this.pidInst);
                throw new Exception("DDEトピックのハンドルを作成できませんでした。");
            }
            #endregion
        }

        #region DDEでPDFファイルの開いて指定したページに移動
        /// <summary>
        /// Sends DocOpen and then DocGoTo for filePath. The finally blocks disconnect the
        /// conversation and release the COM object even when a command throws. page is 1-based:
        /// DocGoTo receives page - 1, so page 3 sends 2.
        /// </summary>
        public void Open(string filePath, int page)
        {
            // Under Mono no COM object is created and doc stays null. Otherwise an
            // AcroExch.Document instance is held for the length of the exchange and released in
            // the outer finally.
            object doc = Type.GetType("Mono.Runtime") != null ? null : Activator.CreateInstance(Type.GetTypeFromProgID("AcroExch.Document"));

            try
            {
                // DDEクライアント開始
                IntPtr conv = this.Connect(this.pidInst, this.hServer, this.hTopic);
                try
                {
                    // コマンド送信
                    foreach (var command in new[]
                    {
                        "[DocOpen(\"" + filePath + "\")]" + '\0',
                        string.Format("[DocGoTo(\"{0}\", {1})]" + '\0', filePath, page - 1)
                    })
                    {
                        // Each command ends with an explicit '\0' that is counted in the byte
                        // length. For example, [DocOpen("a.pdf")] plus the terminator is 19 UTF-16
                        // characters, so 38 bytes are sent.
                        byte[] byteCommand = Encoding.Unicode.GetBytes(command);
                        uint dwResult = 0;
                        // The item handle is null and the format is 0 because an XTYP_EXECUTE
                        // transaction carries the command in the data itself. The call blocks for
                        // up to the 3000 ms transaction timeout.
                        IntPtr resp = DdeClientTransaction(byteCommand, (uint)byteCommand.Length, conv, IntPtr.Zero, 0, XTYP_EXECUTE, TransactionMillisecondsTimeout, ref dwResult);
                        // A non-zero return means the server accepted the command. The returned
                        // data handle is freed before the next command.
                        if (resp != IntPtr.Zero)
                        {
                            DdeFreeDataHandle(resp);
                            continue;
                        }

                        // 送信失敗した場合のエラーハンドリング
                        uint errorCode = DdeGetLastError(this.pidInst);
                        switch (errorCode)
                        {
                            case DMLERR_NOTPROCESSED:
                            case DMLERR_REENTRANCY:
                                // 次のコマンドへ進む
                                continue;
                            case DMLERR_NO_CONV_ESTABLISHED:
                                continue;
                        }
                        // Reached only for error codes other than the three listed above. A
                        // DocOpen that fails with one of those codes still lets DocGoTo be
                        // attempted.
                        throw new Exception(string.Format("DDE実行トランザクションの開始に失敗しました。\r\nerror=0x{0:x}", errorCode));
                    }
                }
                finally
                {
                    DdeDisconnect(conv); // DDE接続を切断する
                }

            }
            finally
            {
                // COMを後始末する
                if (doc != null) Marshal.FinalReleaseComObject(doc);
            }
        }

        // DDEサーバー接続
        private IntPtr Connect(uint pidInst, IntPtr hServer, IntPtr hTopic)
        {
            // Polls DdeConnect every 200 ms until it returns a conversation handle.
            // connectionMills counts only the sleep time, not the time spent inside DdeConnect.
            var connectionMills = 0; // 再接続にかかった時間
            while (true)
            {
                IntPtr conv = DdeConnect(pidInst, hServer, hTopic, IntPtr.Zero);
                if (conv != IntPtr.Zero)
                {
                    return conv;
                }

                // 処理が３秒以上経過したらDDEの接続をリトライしてもDDEサーバーの起動通知が無かった場合
                // 待機待たずにコネクションNG
                if (ConnectionMillisecondsTimeout < connectionMills)
                {
                    // After 16 sleeps the counter is 3200, so the 17th failed attempt is the first
                    // one that can throw. If the last error reads as no error, the loop keeps
                    // trying.
                    uint errorCode = DdeGetLastError(pidInst);
                    if (errorCode != DMLERR_NO_ERROR)
                    {
                        throw new Exception(string.Format("DDEサーバーへの接続に失敗しました。\r\nerror=0x{0:x}", errorCode));
                    }
                }

                Thread.Sleep(ReconnectionMillisecondsInterval);
                connectionMills += ReconnectionMillisecondsInterval;
                // Reading the last error also resets it, so the check after the timeout sees only
                // the result of the latest DdeConnect.
                DdeGetLastError(pidInst);
            }
        }

        #endregion

        #region DDEサーバーの情報取得に使用する処理
        /// <summary>
        /// Client-only registration still needs a callback. This one handles no transaction and
        /// returns a null handle for every call.
        /// </summary>
        private IntPtr DdeCallBack(uint uType, uint uFmt, IntPtr hconv, IntPtr hsz1, IntPtr hsz2, IntPtr hdata, UIntPtr dwData1, UIntPtr dwData2)
        {
            return IntPtr.Zero;
        }
        #endregion

        #region 後始末
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposedValue)
            {
                // The string handles are freed before DdeUninitialize because they belong to the
                // pidInst instance. disposedValue turns any second call into a no-op.
                DdeFreeStringHandle(this.pidInst, this.hTopic);
                DdeFreeStringHandle(this.pidInst, this.hServer);
                DdeUninitialize(this.pidInst);
                this.disposedValue = true;
            }
        }

        // 'Dispose(disposing As Boolean)' にアンマネージド リソースを解放するコードが含まれる場合にのみ、ファイナライザーをオーバーライドします。
        ~AdobeDdeClient()
        {
            // このコードを変更しないでください。クリーンアップ コードを 'Dispose(disposing As Boolean)' メソッドに記述します
            this.Dispose(disposing: false);
        }

        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを 'Dispose(disposing As Boolean)' メソッドに記述します
            this.Dispose(disposing: true);
            // Dispose(true) has already released the native handles, so the finalizer is
            // suppressed.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
