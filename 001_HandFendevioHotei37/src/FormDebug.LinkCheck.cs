/*
 * Developer-only debug handlers on FormDebug that check and reload the tables held in D.T. The
 * link check first compares row counts and sorted key order between KSYAIN1 or KJUKYU1 and their
 * companion tables. It then verifies the foreign keys from GOTRAN1 and KSYAIN1, and adds temporary
 * DataRelations to compare duplicated columns between parent and child rows. Every result line
 * goes to textBox1 through SetLog1. The grid loaders use the same pattern of adding relations,
 * reading through GetParentRow and clearing D.T.Relations again, so a relation name added later
 * never meets a leftover one. The remaining buttons run conversion routines with D.InvokeEvent
 * switched off, reload the main menu from an embedded XML resource, or show memory use.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Hand.Fendevio.Hotei37
{
	public partial class FormDebug : Form
	{
		// ■DB連動チェック（開発用ロジック）
		private void button1_Click(object sender, EventArgs e)
		{
			// 関連性設定を解除
			D.T.Relations.Clear();
			
			// テキスト削除
			this.textBox1.Text = "";

			// err carries each section's outcome; every section resets it to false before its own
			// test, so one section's failure never hides another section's result.
			Boolean err = false;

			this.SetLog1("＊＊＊ 連動チェック開始 ＊＊＊");

			//--------------------------------------------------------
			// HOTEI受給者(報酬料金等)情報連動チェック
			//--------------------------------------------------------
			this.SetLog1("　受給者(報酬料金等)情報連動チェック開始");
			
			// 件数を取得
			int wKJUKYU1Count = D.T.Tables["KJUKYU1"].Rows.Count;
			int wHOUSYU1Count = D.T.Tables["HOUSYU1"].Rows.Count;

			//---- チェック①：件数が一致するか
			if (wKJUKYU1Count == wHOUSYU1Count)
			{
				this.SetLog1("　　○レコード数一致");

				// インデックスが一致するかチェック（Viewインデックスがあるのでこれで大丈夫）
				System.Data.DataRow[] dr1 = D.T.Tables["KJUKYU1"].Select("", "C1");
				// Both Select calls take an empty filter and a sort column, so each returns the
				// current rows ordered by its key, and position i in dr1 is paired with position i
				// in dr2. Example: KJUKYU1.C1 {1,2,3} against HOUSYU1.VIEWIDX {1,2,4} differs at
				// index 2, and the loop logs 'インデックス：2'.
				System.Data.DataRow[] dr2 = D.T.Tables["HOUSYU1"].Select("", "VIEWIDX");

				err = false;
				for (int i = 0; i < wKJUKYU1Count; i++)
				{
					// Values are compared as ToString text, so the two columns only need the same
					// printed form, not the same type.
					if (dr1[i]["C1"].ToString() != dr2[i]["VIEWIDX"].ToString())
					{
						this.SetLog1("　　×リレーション不一致");
						this.SetLog1(string.Format("　　　インデックス：{0}", i.ToString()));
						err = true;
						// Only the first mismatching position is logged; break ends the scan
						// there.
						break;
					}
				}

				if (!err)
				{
					this.SetLog1("　　○リレーション一致");
				}
			}
			else
			{
				// With unequal counts the positional comparison is skipped, since pairing by index
				// would run past the shorter array; both counts are logged instead.
				this.SetLog1("　　×レコード数不一致");
				this.SetLog1(string.Format("　　　KJUKYU1レコード数：{0}件", wKJUKYU1Count.ToString()));
				this.SetLog1(string.Format("　　　HOUSYU1レコード数：{0}件", wHOUSYU1Count.ToString()));
			}

			this.SetLog1("　受給者(報酬料金等)情報連動チェック終了");

			this.SetLog1("");

			//--------------------------------------------------------
			// HOTEI社員情報連動チェック
			//--------------------------------------------------------
			// 件数を取得
			this.SetLog1("　社員情報連動チェック開始");
			int wKSYAIN1Count = D.T.Tables["KSYAIN1"].Rows.Count;
			int wKOBETU1Count = D.T.Tables["KOBETU1"].Rows.Count;
			int wKOBETU2Count = D.T.Tables["KOBETU2"].Rows.Count;
			int wKOBETU3Count = D.T.Tables["KOBETU3"].Rows.Count;
			int wKOBETU4Count = D.T.Tables["KOBETU4"].Rows.Count;
			int wKOBETU5Count = D.T.Tables["KOBETU5"].Rows.Count;
			int wKOBETU6Count = D.T.Tables["KOBETU6"].Rows.Count;
			int wKOBETU7Count = D.T.Tables["KOBETU7"].Rows.Count;
			// All nine counts are read up front so the failure branch can print each of them.
			int wKMESAI1Count = D.T.Tables["KMESAI1"].Rows.Count;

			//---- チェック①：件数が一致するか
			if (wKSYAIN1Count == wKOBETU1Count
				&& wKSYAIN1Count == wKOBETU2Count
				&& wKSYAIN1Count == wKOBETU3Count
				&& wKSYAIN1Count == wKOBETU4Count
				&& wKSYAIN1Count == wKOBETU5Count
				&& wKSYAIN1Count == wKOBETU6Count
				&& wKSYAIN1Count == wKOBETU7Count
				&& wKSYAIN1Count == wKMESAI1Count)
			{
				this.SetLog1("　　○レコード数一致");

				// インデックスが一致するかチェック（Viewインデックスがあるのでこれで大丈夫）
				System.Data.DataRow[] dr1 = D.T.Tables["KSYAIN1"].Select("", "C1");
				// KSYAIN1 is sorted by C1 and each of the eight companion tables by VIEWIDX, so
				// one row index lines up an employee with its row in every companion table.
				System.Data.DataRow[] dr2 = D.T.Tables["KOBETU1"].Select("", "VIEWIDX");
				System.Data.DataRow[] dr3 = D.T.Tables["KOBETU2"].Select("", "VIEWIDX");
				System.Data.DataRow[] dr4 = D.T.Tables["KOBETU3"].Select("", "VIEWIDX");
				System.Data.DataRow[] dr5 = D.T.Tables["KOBETU4"].Select("", "VIEWIDX");
				System.Data.DataRow[] dr6 = D.T.Tables["KOBETU5"].Select("", "VIEWIDX");
				System.Data.DataRow[] dr7 = D.T.Tables["KOBETU6"].Select("", "VIEWIDX");
				System.Data.DataRow[] dr8 = D.T.Tables["KOBETU7"].Select("", "VIEWIDX");
				System.Data.DataRow[] dr9 = D.T.Tables["KMESAI1"].Select("", "VIEWIDX");

				err = false;
				for (int i = 0; i < wKSYAIN1Count; i++)
				{
					// The OR chain stops at the first table whose VIEWIDX differs at position i,
					// but the log records only the index, not which table differed.
					if (dr1[i]["C1"].ToString() != dr2[i]["VIEWIDX"].ToString()
						|| dr1[i]["C1"].ToString() != dr3[i]["VIEWIDX"].ToString()
						|| dr1[i]["C1"].ToString() != dr4[i]["VIEWIDX"].ToString()
						|| dr1[i]["C1"].ToString() != dr5[i]["VIEWIDX"].ToString()
						|| dr1[i]["C1"].ToString() != dr6[i]["VIEWIDX"].ToString()
						|| dr1[i]["C1"].ToString() != dr7[i]["VIEWIDX"].ToString()
						|| dr1[i]["C1"].ToString() != dr8[i]["VIEWIDX"].ToString()
						|| dr1[i]["C1"].ToString() != dr9[i]["VIEWIDX"].ToString())
					{
						this.SetLog1("　　×リレーション不一致");
						this.SetLog1(string.Format("　　　インデックス：{0}", i.ToString()));
						err = true;
						break;
					}
				}

				if (!err)
				{
					this.SetLog1("　　○リレーション一致");
				}
			}
			else
			{
				this.SetLog1("　　×レコード数不一致");
				this.SetLog1(string.Format("　　　KSYAIN1レコード数：{0}件", wKSYAIN1Count.ToString()));
				this.SetLog1(string.Format("　　　KOBETU1レコード数：{0}件", wKOBETU1Count.ToString()));
				this.SetLog1(string.Format("　　　KOBETU2レコード数：{0}件", wKOBETU2Count.ToString()));
				this.SetLog1(string.Format("　　　KOBETU3レコード数：{0}件", wKOBETU3Count.ToString()));
				this.SetLog1(string.Format("　　　KOBETU4レコード数：{0}件", wKOBETU4Count.ToString()));
				this.SetLog1(string.Format("　　　KOBETU5レコード数：{0}件", wKOBETU5Count.ToString()));
				this.SetLog1(string.Format("　　　KOBETU6レコード数：{0}件", wKOBETU6Count.ToString()));
				this.SetLog1(string.Format("　　　KOBETU7レコード数：{0}件", wKOBETU7Count.ToString()));
				this.SetLog1(string.Format("　　　KMESAI1レコード数：{0}件", wKMESAI1Count.ToString()));
			}

			this.SetLog1("　社員情報連動チェック終了");

			this.SetLog1("");

			//--------------------------------------------------------
			// HOTEI支払毎入力情報連動チェック
			//--------------------------------------------------------
			this.SetLog1("　支払毎入力連動チェック開始");

			err = false;
			// Rows are visited in table order, not sorted. A C1 of "0" counts as no linked
			// recipient and is skipped; any other value is put into a filter such as "C1 = 5", and
			// an empty result from KJUKYU1 is a broken key.
			for (int i = 0; i < D.T.Tables["GOTRAN1"].Rows.Count; i++)
			{
				// Keyが0か受給者(報酬料金等)データが存在するかチェックする。
				if (D.T.Tables["GOTRAN1"].Rows[i]["C1"].ToString() != "0"
					&& D.T.Tables["KJUKYU1"].Select("C1 = " + D.T.Tables["GOTRAN1"].Rows[i]["C1"].ToString()).Length == 0)
				{
					this.SetLog1("　　×リレーション不一致");
					this.SetLog1(string.Format("　　　リレーションKey(GOTRAN_D_1_C1)：{0}", D.T.Tables["GOTRAN1"].Rows[i]["C1"].ToString()));
					err = true;
					break;
				}
			}


			if (!err)
			{
				this.SetLog1("　　○リレーション一致");
			}


			this.SetLog1("　支払毎入力情報連動チェック終了");

			this.SetLog1("");

			//--------------------------------------------------------
			// HOTEI社員情報-市町村連動チェック
			//--------------------------------------------------------
			this.SetLog1("　社員情報-市町村連動チェック開始");

			err = false;
			// Same scheme as the GOTRAN1 check, here with KSYAIN1.C2 against KSITYO1.C1; a C2 of 0
			// counts as having no municipality.
			for (int i = 0; i < D.T.Tables["KSYAIN1"].Rows.Count; i++)
			{
				// Keyが0か市町村マスタテーブルが存在するかチェックする。
				if (D.T.Tables["KSYAIN1"].Rows[i]["C2"].ToString() != "0"
					&& D.T.Tables["KSITYO1"].Select("C1 = " + D.T.Tables["KSYAIN1"].Rows[i]["C2"].ToString()).Length == 0)
				{
					this.SetLog1("　　×リレーション不一致");
					this.SetLog1(string.Format("　　　リレーションKey(KSYAIN_D_1_C2)：{0}", D.T.Tables["KSYAIN1"].Rows[i]["C2"].ToString()));
					err = true;
					break;
				}
			}

			if (!err)
			{
				this.SetLog1("　　○リレーション一致");
			}

			this.SetLog1("　社員情報-市町村連動チェック終了");

			this.SetLog1("");

			//--------------------------------------------------------
			// HOTEI社員情報計算連動チェック
			//--------------------------------------------------------
			this.SetLog1("　社員情報計算連動チェック開始");

			err = false;
			try
			{
				// KOBETU1 and KMESAI1 become parents keyed by VIEWIDX, and KSYAIN1 becomes the
				// child keyed by C1. GetParentRow on a KSYAIN1 row therefore finds the row whose
				// VIEWIDX equals its C1. The final false creates no constraints, and the Clear at
				// the top of the handler keeps these names from colliding.
				D.T.Relations.Add("RKOBETU1", D.T.Tables["KOBETU1"].Columns["VIEWIDX"], D.T.Tables["KSYAIN1"].Columns["C1"], false);
				D.T.Relations.Add("RKMESAI1", D.T.Tables["KMESAI1"].Columns["VIEWIDX"], D.T.Tables["KSYAIN1"].Columns["C1"], false);

				// GetParentRow returns null when a KSYAIN1 row has no matching parent. The
				// exception that follows lands in the catch, which ends the loop and records a
				// mismatch.
				for (int i = 0; i < D.T.Tables["KSYAIN1"].Rows.Count; i++)
				{
					// 【社員情報の計算項目】リレーションが設定されているテーブルと計算項目に相違がないかチェックする。
					if (D.T.Tables["KSYAIN1"].Rows[i]["C11"].ToString() != D.T.Tables["KSYAIN1"].Rows[i].GetParentRow("RKOBETU1")["C11"].ToString()
						|| D.T.Tables["KSYAIN1"].Rows[i]["C11"].ToString() != D.T.Tables["KSYAIN1"].Rows[i].GetParentRow("RKMESAI1")["C11"].ToString())
					{
						err = true;
					}

					// 【社員情報の控除項目】リレーションが設定されているテーブルと計算項目に相違がないかチェックする。
					if (D.T.Tables["KSYAIN1"].Rows[i]["C14"].ToString() != D.T.Tables["KSYAIN1"].Rows[i].GetParentRow("RKOBETU1")["C14"].ToString()
						|| D.T.Tables["KSYAIN1"].Rows[i]["C14"].ToString() != D.T.Tables["KSYAIN1"].Rows[i].GetParentRow("RKMESAI1")["C14"].ToString())
					{
						err = true;
					}

					// 【社員情報の累積項目】リレーションが設定されているテーブルと計算項目に相違がないかチェックする。
					if (D.T.Tables["KSYAIN1"].Rows[i]["VIEWIDX"].ToString() != D.T.Tables["KSYAIN1"].Rows[i].GetParentRow("RKOBETU1")["C1"].ToString()
						|| D.T.Tables["KSYAIN1"].Rows[i]["VIEWIDX"].ToString() != D.T.Tables["KSYAIN1"].Rows[i].GetParentRow("RKMESAI1")["C1"].ToString())
					{
						err = true;
					}

					// All three tests for the row run before this point, so the dump shows every
					// compared pair, not only the first that failed; each printed parent value
					// comes from a fresh GetParentRow call.
					if (err)
					{
						this.SetLog1("　　×リレーション不一致");
						this.SetLog1(string.Format("　　　Error：{0}", i.ToString()));
						this.SetLog1(string.Format("　　　KSYAIN1(C11)：{0}", D.T.Tables["KSYAIN1"].Rows[i]["C11"].ToString()));
						this.SetLog1(string.Format("　　　KOBETU1(C11)：{0}", D.T.Tables["KSYAIN1"].Rows[i].GetParentRow("RKOBETU1")["C11"].ToString()));
						this.SetLog1(string.Format("　　　KMESAI1(C11)：{0}", D.T.Tables["KSYAIN1"].Rows[i].GetParentRow("RKMESAI1")["C11"].ToString()));
						this.SetLog1(string.Format("　　　KSYAIN1(C14)：{0}", D.T.Tables["KSYAIN1"].Rows[i]["C14"].ToString()));
						this.SetLog1(string.Format("　　　KOBETU1(C14)：{0}", D.T.Tables["KSYAIN1"].Rows[i].GetParentRow("RKOBETU1")["C14"].ToString()));
						this.SetLog1(string.Format("　　　KMESAI1(C14)：{0}", D.T.Tables["KSYAIN1"].Rows[i].GetParentRow("RKMESAI1")["C14"].ToString()));
						this.SetLog1(string.Format("　　　KSYAIN1(VIEWIDX)：{0}", D.T.Tables["KSYAIN1"].Rows[i]["VIEWIDX"].ToString()));
						this.SetLog1(string.Format("　　　KOBETU1(C1)：{0}", D.T.Tables["KSYAIN1"].Rows[i].GetParentRow("RKOBETU1")["C1"].ToString()));
						this.SetLog1(string.Format("　　　KMESAI1(C1)：{0}", D.T.Tables["KSYAIN1"].Rows[i].GetParentRow("RKMESAI1")["C1"].ToString()));
						break;
					}
				}
			}
			catch
			{
				// If the exception came from inside the detail dump, err is already true and the
				// mismatch line is already written, so it is not written twice; otherwise this is
				// the only log line for the failure.
				if (!err)
				{
					this.SetLog1("　　×リレーション不一致");
				}
				err = true;
			}
			finally
			{
				// Runs on success and failure alike, so the next section can add its own relation
				// and no relation stays on D.T after the handler.
				D.T.Relations.Clear();
			}

			if (!err)
			{
				this.SetLog1("　　○リレーション一致");
			}

			this.SetLog1("　社員情報計算連動チェック終了");

			this.SetLog1("");

			//--------------------------------------------------------
			// HOTEI受給者(報酬料金等)情報計算連動チェック
			//--------------------------------------------------------
			this.SetLog1("　受給者(報酬料金等)情報計算連動チェック開始");

			err = false;
			try
			{
				// A single relation, KJUKYU, makes HOUSYU1 rows keyed by VIEWIDX the parents of
				// KJUKYU1 rows keyed by C1; the five tests below compare C11 through C15 across
				// it.
				D.T.Relations.Add("KJUKYU", D.T.Tables["HOUSYU1"].Columns["VIEWIDX"], D.T.Tables["KJUKYU1"].Columns["C1"], false);

				for (int i = 0; i < D.T.Tables["KJUKYU1"].Rows.Count; i++)
				{
					// 【受給者(報酬料金等)の計算項目①】リレーションが設定されているテーブルと計算項目に相違がないかチェックする。
					if (D.T.Tables["KJUKYU1"].Rows[i]["C11"].ToString() != D.T.Tables["KJUKYU1"].Rows[i].GetParentRow("KJUKYU")["C11"].ToString())
					{
						err = true;
					}

					// 【受給者(報酬料金等)の計算項目②】リレーションが設定されているテーブルと計算項目に相違がないかチェックする。
					if (D.T.Tables["KJUKYU1"].Rows[i]["C12"].ToString() != D.T.Tables["KJUKYU1"].Rows[i].GetParentRow("KJUKYU")["C12"].ToString())
					{
						err = true;
					}

					// 【受給者(報酬料金等)の計算項目③】リレーションが設定されているテーブルと計算項目に相違がないかチェックする。
					if (D.T.Tables["KJUKYU1"].Rows[i]["C13"].ToString() != D.T.Tables["KJUKYU1"].Rows[i].GetParentRow("KJUKYU")["C13"].ToString())
					{
						err = true;
					}

					// 【受給者(報酬料金等)の計算項目④】リレーションが設定されているテーブルと計算項目に相違がないかチェックする。
					if (D.T.Tables["KJUKYU1"].Rows[i]["C14"].ToString() != D.T.Tables["KJUKYU1"].Rows[i].GetParentRow("KJUKYU")["C14"].ToString())
					{
						err = true;
					}

					// 【受給者(報酬料金等)の計算項目⑤】リレーションが設定されているテーブルと計算項目に相違がないかチェックする。
					if (D.T.Tables["KJUKYU1"].Rows[i]["C15"].ToString() != D.T.Tables["KJUKYU1"].Rows[i].GetParentRow("KJUKYU")["C15"].ToString())
					{
						err = true;
					}

					// As in the employee section, all five columns are tested before the dump,
					// which prints each pair for the first mismatching row only.
					if (err)
					{
						this.SetLog1("　　×リレーション不一致");
						this.SetLog1(string.Format("　　　Error：{0}", i.ToString()));
						this.SetLog1(string.Format("　　　KJUKYU1(C11)：{0}", D.T.Tables["KJUKYU1"].Rows[i]["C11"].ToString()));
						this.SetLog1(string.Format("　　　HOUSYU1(C11)：{0}", D.T.Tables["KJUKYU1"].Rows[i].GetParentRow("KJUKYU")["C11"].ToString()));
						this.SetLog1(string.Format("　　　KJUKYU1(C12)：{0}", D.T.Tables["KJUKYU1"].Rows[i]["C12"].ToString()));
						this.SetLog1(string.Format("　　　HOUSYU1(C12)：{0}", D.T.Tables["KJUKYU1"].Rows[i].GetParentRow("KJUKYU")["C12"].ToString()));
						this.SetLog1(string.Format("　　　KJUKYU1(C13)：{0}", D.T.Tables["KJUKYU1"].Rows[i]["C13"].ToString()));
						this.SetLog1(string.Format("　　　HOUSYU1(C13)：{0}", D.T.Tables["KJUKYU1"].Rows[i].GetParentRow("KJUKYU")["C13"].ToString()));
						this.SetLog1(string.Format("　　　KJUKYU1(C14)：{0}", D.T.Tables["KJUKYU1"].Rows[i]["C14"].ToString()));
						this.SetLog1(string.Format("　　　HOUSYU1(C14)：{0}", D.T.Tables["KJUKYU1"].Rows[i].GetParentRow("KJUKYU")["C14"].ToString()));
						this.SetLog1(string.Format("　　　KJUKYU1(C15)：{0}", D.T.Tables["KJUKYU1"].Rows[i]["C15"].ToString()));
						this.SetLog1(string.Format("　　　HOUSYU1(C15)：{0}", D.T.Tables["KJUKYU1"].Rows[i].GetParentRow("KJUKYU")["C15"].ToString()));
						break;
					}
				}
			}
			catch
			{
				// Same handling as the employee section's catch: a failure during the dump is not
				// logged twice.
				if (!err)
				{
					this.SetLog1("　　×リレーション不一致");
				}
				err = true;
			}
			finally
			{
				D.T.Relations.Clear();
			}

			if (!err)
			{
				this.SetLog1("　　○リレーション一致");
			}

			this.SetLog1("　受給者(報酬料金等)情報計算連動チェック終了");

			this.SetLog1("＊＊＊ 連動チェック終了 ＊＊＊");
			// Shown after every section has written its lines, whatever the outcome.
			MessageBox.Show("チェック処理終了");
		}

		// results出力（上部）
		private void SetLog1(String log_)
		{
			// Rebuilds the whole text on each call by appending the line and a newline; an empty
			// log_ gives the blank separator line between sections.
			this.textBox1.Text = this.textBox1.Text + log_ + Environment.NewLine;
		}

		/// <summary>
		/// 社員情報データ読込
		/// </summary>
		private void LoadSyainData()
		{

			try
			{
				// Any exception in this try body is swallowed, leaving the grid with the rows
				// added so far. The relations are cleared after the try either way.
				this.dataGridView3.Rows.Clear();

				// 社員情報子テーブルのリレーションを取得
				D.T.Relations.Clear();
				// Four relations link KOBETU1, KOBETU2, KOBETU5 and KOBETU6 (by VIEWIDX) to
				// KSYAIN1 (by C1); the Clear just before ensures Add never meets an existing name.
				D.T.Relations.Add("R_KOBETU1", D.T.Tables["KOBETU1"].Columns["VIEWIDX"], D.T.Tables["KSYAIN1"].Columns["C1"], false);
				D.T.Relations.Add("R_KOBETU2", D.T.Tables["KOBETU2"].Columns["VIEWIDX"], D.T.Tables["KSYAIN1"].Columns["C1"], false);
				D.T.Relations.Add("R_KOBETU5", D.T.Tables["KOBETU5"].Columns["VIEWIDX"], D.T.Tables["KSYAIN1"].Columns["C1"], false);
				D.T.Relations.Add("R_KOBETU6", D.T.Tables["KOBETU6"].Columns["VIEWIDX"], D.T.Tables["KSYAIN1"].Columns["C1"], false);

				// Employees are listed in VIEWIDX order, and each row is cast to its typed class
				// so the typed properties can fill the grid.
				System.Data.DataRow[] dr = D.T.Tables["KSYAIN1"].Select("", "VIEWIDX");
				for (int i = 0; i < dr.Length; i++)
				{
					DB.KSYAIN1Row row1 = (DB.KSYAIN1Row)dr[i];
					// The parent lookups are cast to the typed row classes, so each grid row draws
					// on KSYAIN1 plus four companion tables.
					DB.KOBETU1Row row2 = (DB.KOBETU1Row)dr[i].GetParentRow("R_KOBETU1");
					DB.KOBETU2Row row3 = (DB.KOBETU2Row)dr[i].GetParentRow("R_KOBETU2");
					DB.KOBETU5Row row4 = (DB.KOBETU5Row)dr[i].GetParentRow("R_KOBETU5");
					DB.KOBETU6Row row5 = (DB.KOBETU6Row)dr[i].GetParentRow("R_KOBETU6");

					// The last columns include row2's C326, C327 and C328 joined with commas into
					// one cell, so 1, 0 and 2 show as "1,0,2".
					this.dataGridView3.Rows.Add(new object[]
					{
						row1.C11, row1.C12, row1.C13, row1.C14, row1.C15, row1.C16 + row1.C17, row1.C18, row1.C19,
						row3.C401,
						row3.C401,
						row5.C1107,
						row2.C326.ToString() + "," + row2.C327.ToString() + "," + row2.C328.ToString(),
						row5.C1062, row5.C1076, row5.C1118, row4.C1029
					});
				}
			}
			catch { }

			// リレーションをはずす
			D.T.Relations.Clear();
		}

		private void button6_Click(object sender, EventArgs e)
		{
			LoadSyainData();
		}

		/// <summary>
		/// 受給者(報酬料金等)情報データ読込
		/// </summary>
		private void LoadJyukyusyaData()
		{
			try
			{
				this.dataGridView4.Rows.Clear();

				D.T.Relations.Clear();
				// A single relation, R_HOUSYU1, makes HOUSYU1 (VIEWIDX) the parent of KJUKYU1
				// (C1).
				D.T.Relations.Add("R_HOUSYU1", D.T.Tables["HOUSYU1"].Columns["VIEWIDX"], D.T.Tables["KJUKYU1"].Columns["C1"], false);

				System.Data.DataRow[] dr = D.T.Tables["KJUKYU1"].Select("", "VIEWIDX");
				for (int i = 0; i < dr.Length; i++)
				{

					// C11 to C15 come from the recipient row, with C12 and C13 joined as text into
					// one cell. The rest come from its HOUSYU1 parent, fetched by a separate
					// GetParentRow call for each cell.
					this.dataGridView4.Rows.Add(new object[] { 
						dr[i]["C11"].ToString(),
						dr[i]["C12"].ToString() + dr[i]["C13"].ToString(), 
						dr[i]["C14"].ToString(),dr[i]["C15"].ToString(), 
						dr[i].GetParentRow("R_HOUSYU1")["C103"].ToString(), 
						dr[i].GetParentRow("R_HOUSYU1")["C104"].ToString(), 
						dr[i].GetParentRow("R_HOUSYU1")["C104"].ToString(),
						dr[i].GetParentRow("R_HOUSYU1")["C111"].ToString(), 
						dr[i].GetParentRow("R_HOUSYU1")["C121"].ToString(), 
						dr[i].GetParentRow("R_HOUSYU1")["C131"].ToString(), 
						dr[i].GetParentRow("R_HOUSYU1")["C141"].ToString(), dr[i].GetParentRow("R_HOUSYU1")["C151"].ToString(), dr[i].GetParentRow("R_HOUSYU1")["C161"].ToString(), dr[i].GetParentRow("R_HOUSYU1")["C114"].ToString(), dr[i].GetParentRow("R_HOUSYU1")["C124"].ToString(), dr[i].GetParentRow("R_HOUSYU1")["C134"].ToString(), dr[i].GetParentRow("R_HOUSYU1")["C144"].ToString(), dr[i].GetParentRow("R_HOUSYU1")["C154"].ToString(), dr[i].GetParentRow("R_HOUSYU1")["C164"].ToString(), dr[i].GetParentRow("R_HOUSYU1")["C116"].ToString(), dr[i].GetParentRow("R_HOUSYU1")["C126"].ToString(), dr[i].GetParentRow("R_HOUSYU1")["C136"].ToString(), dr[i].GetParentRow("R_HOUSYU1")["C146"].ToString(), dr[i].GetParentRow("R_HOUSYU1")["C156"].ToString(), dr[i].GetParentRow("R_HOUSYU1")["C166"].ToString() });
				}
			}
			catch { }

			// Reached after the swallowed catch too, so R_HOUSYU1 never stays on D.T.
			D.T.Relations.Clear();
		}

		private void button7_Click(object sender, EventArgs e)
		{
			LoadJyukyusyaData();
		}

		/// <summary>
		/// 個別情報第二データ読込
		/// </summary>
		private void LoadKOBETU2Data()
		{
			// Fills the employee list first, then shows the KOBETU2 details of the top row; with
			// an empty list the detail labels are left as they were.
			this.SetKSYAIN1Data();
			if (dataGridView11.Rows.Count > 0)
			{
				DataGridViewRow row = dataGridView11.Rows[0];
				// Cells[0] holds KSYAIN1.C1 and Cells[2] holds C14, following the column order set
				// in SetKSYAIN1Data.
				this.SetKOBETU2Data(row.Cells[0].Value.ToString(), row.Cells[2].Value.ToString());
			}
		}

		/// <summary>
		/// 社員情報一覧取得
		/// </summary>
		private void SetKSYAIN1Data()
		{
			this.dataGridView11.Rows.Clear();

			foreach (System.Data.DataRow dr in D.T.Tables["KSYAIN1"].Select("", "VIEWIDX"))
			{
				// The columns are, in order, C1 (the key into KOBETU2.VIEWIDX), C11 and C14. Other
				// methods read cells 0 and 2 by position, so this order must be kept.
				this.dataGridView11.Rows.Add(new object[] { dr["C1"], dr["C11"], dr["C14"] });
			}
		}

		/// <summary>
		/// 社員情報一覧セルクリック処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dataGridView11_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			// RowIndex is -1 for a header click, which is ignored.
			if (e.RowIndex >= 0)
			{
				DataGridViewRow row = dataGridView11.Rows[e.RowIndex];
				this.SetKOBETU2Data(row.Cells[0].Value.ToString(), row.Cells[2].Value.ToString());
			}
		}

		/// <summary>
		/// 個別情報第二クリア
		/// </summary>
		private void ClearKOBETU2Data()
		{
			label_KSYAIN_D_1_C14.Text = "";
			foreach (Control c in ultraTabPageControl11.Controls)
			{
				// Only direct children of ultraTabPageControl11 are scanned, and only those whose
				// names start with the prefix are touched.
				if (c.Name.StartsWith("label_KOBETU_D_2_"))
				{
					c.Text = "";
				}
			}
		}

		/// <summary>
		/// 個別情報第二読込
		/// </summary>
		/// <param name="viewIndex"></param>
		private void SetKOBETU2Data(string viewIndex, string employeeName)
		{
			this.ClearKOBETU2Data();

			// viewIndex goes into the filter text, as in "VIEWIDX = 12"; with no match the labels
			// stay blank from the clear above.
			System.Data.DataRow[] dr = D.T.Tables["KOBETU2"].Select("VIEWIDX = " + viewIndex);

			if (dr.Length > 0)
			{
				label_KSYAIN_D_1_C14.Text = employeeName;
				foreach (Control c in ultraTabPageControl11.Controls)
				{
					if (c.Name.StartsWith("label_KOBETU_D_2_"))
					{
						// The column name is the fifth underscore-separated part of the label
						// name. For example, label_KOBETU_D_2_C401 splits into label, KOBETU, D, 2
						// and C401, so that label shows column C401 of the first matching row.
						string fieldName = c.Name.Split('_')[4];
						c.Text = dr[0][fieldName].ToString();
					}
				}
			}
		}

		/// <summary>
		/// 右上の線の設定
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void label_RightUp_Paint(object sender, PaintEventArgs e)
		{
			// The line runs from three pixels above the bottom-left corner to just above the
			// top-right; on a 100×20 label it goes from (0,17) to (100,-1).
			Label l = (Label)sender;
			e.Graphics.DrawLine(new Pen(Color.DarkSlateGray, 1),
				0,
				l.Height - 3,
				l.Width,
				-1);
		}

		/// <summary>
		/// 社員情報取得
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button17_Click(object sender, EventArgs e)
		{
			// The selected row's C1 is read before the grid is rebuilt, because SetKSYAIN1Data
			// clears all rows and the selection with them; with nothing selected it is an empty
			// string.
			string viewIndex = dataGridView11.SelectedRows.Count > 0 ? dataGridView11.SelectedRows[0].Cells[0].Value.ToString() : "";
			this.SetKSYAIN1Data();

			foreach (DataGridViewRow row in dataGridView11.Rows)
			{
				// Rows are matched on the text of C1; the first match is shown and selected, and
				// the method returns.
				if (row.Cells[0].Value.ToString() == viewIndex)
				{
					this.SetKOBETU2Data(viewIndex, row.Cells[2].Value.ToString());
					row.Selected = true;
					return;
				}
			}

			// 同じインデックスがなかったら先頭行を表示
			if (dataGridView11.Rows.Count > 0)
			{
				DataGridViewRow row = dataGridView11.Rows[0];
				this.SetKOBETU2Data(row.Cells[0].Value.ToString(), row.Cells[2].Value.ToString());
				row.Selected = true;
			}
			else
			{
				// An empty employee list blanks the detail labels.
				this.ClearKOBETU2Data();
			}
		}

		/// <summary>
		/// 繰越し処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button2_Click(object sender, EventArgs e)
		{
			// D.InvokeEvent is off while ConvertMain.Kurikoshi(D) runs and is back on before
			// D.ForcedInvokeCalculate is called; the MDI children are redrawn last.
			D.InvokeEvent = false;
			ConvertMain.Kurikoshi(D);
			D.InvokeEvent = true;
			D.ForcedInvokeCalculate();
			Form.RedrawMDIChildren();
		}

		/// <summary>
		/// ※※ 電子申告テスト用データの読み込み ※※
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button3_Click(object sender, EventArgs e)
		{
			// The MDI child is closed before ConvertMain.DenshiTeisei runs, followed by the same
			// InvokeEvent off/on and ForcedInvokeCalculate sequence as the carry-over button.
			Form.CloseMdiChild();

			D.InvokeEvent = false;
			ConvertMain.DenshiTeisei(D);
			D.InvokeEvent = true;
			D.ForcedInvokeCalculate();
		}

		/// <summary>
		/// メインメニュー読込処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button8_Click(object sender, EventArgs e)
		{
			Form.CloseMdiChild();

			D.InvokeEvent = false;
			Lambda.MainMenuDataSet ds = new Lambda.MainMenuDataSet();
			// The menu XML is read as UTF-8 from the resource embedded in the executing assembly
			// under the name Hand.Fendevio.Hotei37.MenuData.xml.
			System.IO.StreamReader sr = new System.IO.StreamReader(
System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(
"Hand.Fendevio.Hotei37.MenuData.xml"),
System.Text.Encoding.GetEncoding("UTF-8"));
			ds.ReadXml(sr);
			// The old MainMenu table must be removed before Add, because a DataSet cannot hold two
			// tables with the same name. Copy is needed because a DataTable that already belongs
			// to ds cannot be added to another DataSet.
			D.T.Tables.Remove("MainMenu");
			D.T.Tables.Add(ds.Tables["MainMenu"].Copy());
			D.InvokeEvent = true;
			D.ForcedInvokeCalculate();
			// The top menu is cleared first and then rebuilt from the list.
			Form.TopMenuInit(FormMain.TopMenuInitType.MenuClear, true);
			Form.TopMenuInit(FormMain.TopMenuInitType.SetMenuList, true);
		}

		/// <summary>
		/// 使用中メモリ確認
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button9_Click(object sender, EventArgs e)
		{
			// GetTotalMemory(false) reports bytes without forcing a collection first. N0 adds
			// group separators and no decimals, so 12345678 shows as 12,345,678 under a
			// comma-grouping culture.
			MessageBox.Show(GC.GetTotalMemory(false).ToString("N0"));
		}

		private void LoadTekiyoData()
		{
			// Rows are appended in VIEWIDX order. The top row's C1 is then read by column name and
			// passed to SetTekiyo, so the grid needs a column named C1.
			foreach (System.Data.DataRow dr in D.T.Tables["KSYAIN1"].Select("", "VIEWIDX"))
			{
				this.dataGridView7.Rows.Add(new object[] { dr["C1"], dr["C11"], dr["C14"] });
			}
			if (dataGridView7.Rows.Count > 0)
			{
				SetTekiyo(dataGridView7.Rows[0].Cells["C1"].Value.ToString());
			}
		}

		private void dataGridView7_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex >= 0)
			{
				// The clicked row's C1, read by column name, goes to SetTekiyo.
				SetTekiyo(dataGridView7.Rows[e.RowIndex].Cells["C1"].Value.ToString());
			}
		}

		// ラベル文字クリア
		private void ClearLabelText()
		{
			// Blanks the ten eTax and eight eLTAX labels, then the matching Old sets below.
			label_eTax1.Text = "";
			label_eTax2.Text = "";
			label_eTax3.Text = "";
			label_eTax4.Text = "";
			label_eTax5.Text = "";
			label_eTax6.Text = "";
			label_eTax7.Text = "";
			label_eTax8.Text = "";
			label_eTax9.Text = "";
			label_eTax10.Text = "";
			label_eLTAX1.Text = "";
			label_eLTAX2.Text = "";
			label_eLTAX3.Text = "";
			label_eLTAX4.Text = "";
			label_eLTAX5.Text = "";
			label_eLTAX6.Text = "";
			label_eLTAX7.Text = "";
			label_eLTAX8.Text = "";

			label_eTaxOld1.Text = "";
			label_eTaxOld2.Text = "";
			label_eTaxOld3.Text = "";
			label_eTaxOld4.Text = "";
			label_eTaxOld5.Text = "";
			label_eTaxOld6.Text = "";
			label_eTaxOld7.Text = "";
			label_eTaxOld8.Text = "";
			label_eTaxOld9.Text = "";
			label_eTaxOld10.Text = "";
			label_eLTAXOld1.Text = "";
			label_eLTAXOld2.Text = "";
			label_eLTAXOld3.Text = "";
			label_eLTAXOld4.Text = "";
			label_eLTAXOld5.Text = "";
			label_eLTAXOld6.Text = "";
			label_eLTAXOld7.Text = "";
			label_eLTAXOld8.Text = "";
		}
	}
}
