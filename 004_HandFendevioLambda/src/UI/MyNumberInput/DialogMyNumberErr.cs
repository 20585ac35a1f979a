/*
 * Shows which targets will be printed without a My Number and lets the user choose whether to
 * continue. The kind of problem picks both the message and which DataManager list fills the list
 * box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Hand.Fendevio.Lambda.MyNumberAPI
{
  /// <summary>マイナンバーの印刷で問題のあった対象の種類</summary>
  public enum authorityType
  {
    /// <summary>閲覧の権限がない（DataManager.ListAuthorityErr）</summary>
    Any,
    /// <summary>マイナンバーが見つからない（DataManager.ListNotExistMynumber）</summary>
    NotExist,
  }

  /// <summary>
  /// 印刷の前に、マイナンバーを印字できない対象の一覧を示して続けるかを尋ねる。
  /// 「はい」（DialogResult.Yes）で印刷を続け、「いいえ」で中止する。
  /// </summary>
  public class DialogMyNumberErr : FormDialogBase
  {
    private readonly Label labelMessage = new Label();
    private readonly ListBox listBoxTargets = new ListBox();
    private readonly Button buttonYes = new Button();
    private readonly Button buttonNo = new Button();

    public DialogMyNumberErr(DataManager dm_, authorityType type_)
    {
      this.SuspendLayout();
      this.labelMessage.Dock = DockStyle.Top;
      this.labelMessage.Height = 60;
      this.labelMessage.Padding = new Padding(8);
      this.labelMessage.Text = type_ == authorityType.Any
        ? "次の対象者はマイナンバーの閲覧権限がないため、マイナンバーを印字しません。\r\n印刷を続けますか？"
        : "次の対象者はマイナンバーが登録されていないため、マイナンバーを印字しません。\r\n印刷を続けますか？";
      this.listBoxTargets.Dock = DockStyle.Fill;
      // Any reads ListAuthorityErr, and every other value reads ListNotExistMynumber, matching the
      // message chosen above.
      foreach (string name in type_ == authorityType.Any ? dm_.ListAuthorityErr : dm_.ListNotExistMynumber)
      {
        this.listBoxTargets.Items.Add(name);
      }
      Panel panelButtons = new Panel { Dock = DockStyle.Bottom, Height = 46 };
      this.buttonYes.Text = "はい(&Y)";
      this.buttonYes.DialogResult = DialogResult.Yes;
      this.buttonYes.Size = new Size(100, 30);
      this.buttonYes.Location = new Point(230, 8);
      this.buttonNo.Text = "いいえ(&N)";
      this.buttonNo.DialogResult = DialogResult.No;
      this.buttonNo.Size = new Size(100, 30);
      this.buttonNo.Location = new Point(338, 8);
      panelButtons.Controls.Add(this.buttonYes);
      panelButtons.Controls.Add(this.buttonNo);
      // Docking runs from the last-added control, so the label takes the top, the button panel the
      // bottom and the list box fills the space between; keep this order.
      this.Controls.Add(this.listBoxTargets);
      this.Controls.Add(panelButtons);
      this.Controls.Add(this.labelMessage);
      // Enter and Esc both give No, so printing goes on only when Yes is chosen.
      this.AcceptButton = this.buttonNo;
      this.CancelButton = this.buttonNo;
      this.ClientSize = new Size(450, 300);
      this.Name = "DialogMyNumberErr";
      this.Text = "マイナンバーの印刷";
      this.ResumeLayout(false);
    }
  }
}
