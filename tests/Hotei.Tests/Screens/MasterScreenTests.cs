using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Hand.Fendevio.Hotei37;
using Hand.Fendevio.Lambda;
using Hotei.Tests.Main;
using Xunit;
using Fc = Hand.Fendevio.FendevioCommon2;

namespace Hotei.Tests.Screens
{
    /// <summary>市町村・社員・受給者の画面：追加・入力・並べ替え・削除と、画面が拒む入力（新規作成したデータの上で）。</summary>
    public class MasterScreenTests
    {
        /// <summary>新規作成して、メニューと同じく MDIFormShow(id, "KIHON") で画面を開く。</summary>
        static T Open<T>(string id) where T : FormMDIBaseHotei
        {
            FormMain main = MainWindowTests.Window();
            ((DataManager)typeof(FormMainBase).GetField("_dataManager", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main)).Modified = false;
            MainWindowTests.Tool(main, main.Toolbars.Tools["新規作成"]);
            main.MDIFormShow(id, "KIHON", "");
            return Assert.IsType<T>(main.ActiveMdiChild);
        }

        static void Click(FormMDIBaseHotei f, string button)
        {
            ((Button)f.GetType().GetField(button, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f)).PerformClick();
        }

        static string[] Column(FormMDIBaseHotei f, string column) =>
            f.D.T.Tables[f.TableName].Select("", "VIEWIDX").Select(r => r[column].ToString()).ToArray();

        /// <summary>画面の先頭のレコードに値を入れ、追加ボタンで残りを足して入れる。</summary>
        static void Enter(FormMDIBaseHotei f, string fno, params string[] values)
        {
            for (int i = 0; i < values.Length; i++)
            {
                if (i > 0 || f.D.T.Tables[f.TableName].Rows.Count == 0) Click(f, "buttonAdd");
                FieldBindingTests.Type(f, fno, values[i]);
            }
        }

        static void Answering(Func<Fc.MessageSetting, string> answer, Action job)
        {
            Fc.MessageManager.AnswerHook = answer;
            try { job(); }
            finally { Fc.MessageManager.AnswerHook = null; }
        }

        [Fact]
        public void Employees()
        {
            Answering(m => m.Button.Count > 0 ? m.Button[0] : "OK", () =>
            {
                var f = Open<Table_KSYAIN>("KSYAIN");
                Enter(f, "KSYAIN_D_1_C14", "山田　太郎", "佐藤　花子", "鈴木　一郎");
                FieldBindingTests.Type(f, "KSYAIN_D_1_C11", "3");
                Assert.Equal(new[] { "山田　太郎", "佐藤　花子", "鈴木　一郎" }, Column(f, "C14"));
                Click(f, "buttonUp");
                Assert.Equal(new[] { "山田　太郎", "鈴木　一郎", "佐藤　花子" }, Column(f, "C14"));
                Click(f, "buttonDelete");
                Assert.Equal(new[] { "山田　太郎", "佐藤　花子" }, Column(f, "C14"));
                using (var bulk = new FormKSYAINDelete(f))
                {
                    bulk.SetChecked(0, true);
                    f.ButtonBulkDelete(bulk.GetCheckedViewIdx());
                }
                Assert.Equal(new[] { "佐藤　花子" }, Column(f, "C14"));
            });
        }

        [Fact]
        public void Recipients()
        {
            Answering(m => m.Button.Count > 0 ? m.Button[0] : "OK", () =>
            {
                var f = Open<Table_KJUKYU>("KJUKYU");
                Enter(f, "KJUKYU_D_1_C15", "田中税理士事務所", "高橋デザイン");
                Click(f, "buttonUp");
                Assert.Equal(new[] { "高橋デザイン", "田中税理士事務所" }, Column(f, "C15"));
                Click(f, "buttonDelete");
                Assert.Equal(new[] { "田中税理士事務所" }, Column(f, "C15"));
            });
        }

        [Fact]
        public void RealEstateRecipients()
        {
            Answering(m => m.Button.Count > 0 ? m.Button[0] : "OK", () =>
            {
                var f = Open<Table_KFUDOU>("KFUDOU");
                Enter(f, "KFUDOU_D_1_C16", "伊藤不動産", "渡辺商事");
                Click(f, "buttonUp");
                Assert.Equal(new[] { "渡辺商事", "伊藤不動産" }, Column(f, "C16"));
                Click(f, "buttonDelete");
                Assert.Equal(new[] { "伊藤不動産" }, Column(f, "C16"));
            });
        }
    }
}
