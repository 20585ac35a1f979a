/*
 * Adds one drawing class to a print job and hooks two handlers into the base drawing class. Zero
 * answers, for each field name, whether one or two controlling fields in the data manager have a
 * nonzero C value. JyokenPrint gets every output record by reference before it is drawn. It can
 * convert codes in the text, decide visibility from flags, and move, resize or stretch fields. On
 * the record whose Jyoken carries the "DrawClass初期設定" marker it first calls Hantei, and then that
 * record goes through the same field switch as every other record.
 */
using System;
using System.Windows.Forms;

namespace Hand.Fendevio.Hotei37
{
	/// <summary>
	/// PrintGHOTEI adds nothing to PrintClass except the DrawGHOTEI instance registered in its
	/// constructor.
	/// </summary>
	class PrintGHOTEI : Lambda.Print.PrintClass
	{
		/// <summary>
		/// The id and data manager go to the base class and are reused unchanged for the nested
		/// drawing class, so both objects read the same data.
		/// </summary>
		public PrintGHOTEI(string id_, Lambda.DataManager dm_)
			: base(id_, dm_)
		{
			// The drawing class gets the same id and data manager, plus the DLL file name that its
			// base constructor receives.
			this.drawClasses.Add(new DrawGHOTEI(id_, "HoteiPrn37.dll", dm_));
		}

		/// <summary>
		/// The new modifier hides any inherited member of PrintClass that has the same name. Code
		/// that refers to DrawGHOTEI inside this class gets this nested type.
		/// </summary>
		new public class DrawGHOTEI : COMMONGOKEIH
		{
			/// <summary>
			/// The base constructor runs before the subscriptions below, so both handlers are
			/// attached only after COMMONGOKEIH has finished its own setup.
			/// </summary>
			public DrawGHOTEI(string id_, string printdll_, Lambda.DataManager dm_)
				: base(id_, printdll_, dm_)
			{
				// JyokenPrint is added to the judgeJyoken event, so it runs alongside any other
				// handlers already subscribed by the base class.
				this.onJudgeJyoken += new Lambda.Print.DrawClass.judgeJyoken(this.JyokenPrint);
				// Zero is added to the JyokenZero event; the base drawing class decides when to
				// raise it and how to use the bool it returns.
				this.onJyokenZero += new Lambda.Print.DrawClass.JyokenZero(this.Zero);//Ver17.0.0.4(2015/03/02)
			}

			/// <summary>
			/// Switches on the field name and returns true only when every controlling field named
			/// for that case has a nonzero C value. Field names not listed, and listed fields whose
			/// controls are zero, reach the final return false. For example, GHOTEI_T_14_1_3
			/// returns true only when GHOTEI_T_4_1_3 and GHOTEI_T_14_3_3 are both nonzero. recno_
			/// is not used.
			/// </summary>
			private bool Zero(Lambda.Print.FieldNameClass fieldname_, Lambda.DataManager dm_, int recno_)//Ver17.0.0.4(2015/03/02)
			{
				// The string form of the field name is the switch key, so a case label must match
				// that text exactly, including the trailing index.
				switch (fieldname_.ToString())
				{
					// In the 2_1 group each even-numbered field is controlled by the odd field
					// just before it, read from the C value.
					case "GHOTEI_T_2_1_2":
						if (dm_["GHOTEI_T_2_1_1"].C != 0)
							return true;
						break;
					case "GHOTEI_T_2_1_4":
						if (dm_["GHOTEI_T_2_1_3"].C != 0)
							return true;
						break;
					case "GHOTEI_T_2_1_6":
						if (dm_["GHOTEI_T_2_1_5"].C != 0)
							return true;
						break;
					// Fields 2_1_7, 2_1_8 and 2_1_9 reuse controls from earlier in the row: 2_1_7
					// uses 2_1_1, and both 2_1_8 and 2_1_9 use 2_1_3.
					case "GHOTEI_T_2_1_7":
						if (dm_["GHOTEI_T_2_1_1"].C != 0)
							return true;
						break;
					case "GHOTEI_T_2_1_8":
						if (dm_["GHOTEI_T_2_1_3"].C != 0)
							return true;
						break;
					case "GHOTEI_T_2_1_9":
						if (dm_["GHOTEI_T_2_1_3"].C != 0)
							return true;
						break;
					// In the 3_1 group, 3_1_3, 3_1_5 and 3_1_6 share 3_1_2 as their control, while
					// 3_1_4 uses 3_1_1.
					case "GHOTEI_T_3_1_3":
						if (dm_["GHOTEI_T_3_1_2"].C != 0)
							return true;
						break;
					case "GHOTEI_T_3_1_4":
						if (dm_["GHOTEI_T_3_1_1"].C != 0)
							return true;
						break;
					case "GHOTEI_T_3_1_5":
						if (dm_["GHOTEI_T_3_1_2"].C != 0)
							return true;
						break;
					case "GHOTEI_T_3_1_6":
						if (dm_["GHOTEI_T_3_1_2"].C != 0)
							return true;
						break;
					// Each 4_4_n field for n from 1 to 9 is controlled by 4_3_n in the same
					// column.
					case "GHOTEI_T_4_4_1":
						if (dm_["GHOTEI_T_4_3_1"].C != 0)
							return true;
						break;
					case "GHOTEI_T_4_4_2":
						if (dm_["GHOTEI_T_4_3_2"].C != 0)
							return true;
						break;
					case "GHOTEI_T_4_4_3":
						if (dm_["GHOTEI_T_4_3_3"].C != 0)
							return true;
						break;
					case "GHOTEI_T_4_4_4":
						if (dm_["GHOTEI_T_4_3_4"].C != 0)
							return true;
						break;
					case "GHOTEI_T_4_4_5":
						if (dm_["GHOTEI_T_4_3_5"].C != 0)
							return true;
						break;
					case "GHOTEI_T_4_4_6":
						if (dm_["GHOTEI_T_4_3_6"].C != 0)
							return true;
						break;
					case "GHOTEI_T_4_4_7":
						if (dm_["GHOTEI_T_4_3_7"].C != 0)
							return true;
						break;
					case "GHOTEI_T_4_4_8":
						if (dm_["GHOTEI_T_4_3_8"].C != 0)
							return true;
						break;
					case "GHOTEI_T_4_4_9":
						if (dm_["GHOTEI_T_4_3_9"].C != 0)
							return true;
						break;
					// The tenth column differs: 4_1_10 and 4_2_10 use column 9 of their own row,
					// while 4_3_10 and 4_4_10 both use 4_3_9.
					case "GHOTEI_T_4_1_10":
						if (dm_["GHOTEI_T_4_1_9"].C != 0)
							return true;
						break;
					case "GHOTEI_T_4_2_10":
						if (dm_["GHOTEI_T_4_2_9"].C != 0)
							return true;
						break;
					case "GHOTEI_T_4_3_10":
						if (dm_["GHOTEI_T_4_3_9"].C != 0)
							return true;
						break;
					case "GHOTEI_T_4_4_10":
						if (dm_["GHOTEI_T_4_3_9"].C != 0)
							return true;
						break;
					case "GHOTEI_T_4_5_3":
						if (dm_["GHOTEI_T_4_5_2"].C != 0)
							return true;
						break;
					case "GHOTEI_T_5_1_3":
						if (dm_["GHOTEI_T_5_1_1"].C != 0)
							return true;
						break;
					case "GHOTEI_T_5_1_4":
						if (dm_["GHOTEI_T_5_1_2"].C != 0)
							return true;
						break;
					case "GHOTEI_T_6_1_3":
						if (dm_["GHOTEI_T_6_1_1"].C != 0)
							return true;
						break;
					case "GHOTEI_T_6_1_4":
						if (dm_["GHOTEI_T_6_1_2"].C != 0)
							return true;
						break;
					case "GHOTEI_T_7_1_3":
						if (dm_["GHOTEI_T_7_1_1"].C != 0)
							return true;
						break;
					case "GHOTEI_T_7_1_4":
						if (dm_["GHOTEI_T_7_1_2"].C != 0)
							return true;
						break;

					// Stacked labels share one condition, so 12_1_1, 12_1_2 and 12_1_4 all depend
					// on 12_1_3 alone.
					case "GHOTEI_T_12_1_1":
					case "GHOTEI_T_12_1_2":
					case "GHOTEI_T_12_1_4":
						if (dm_["GHOTEI_T_12_1_3"].C != 0)
							return true;
						break;
					case "GHOTEI_T_12_1_6":
						if (dm_["GHOTEI_T_12_1_5"].C != 0)
							return true;
						break;
					case "GHOTEI_T_12_1_7":
					case "GHOTEI_T_12_1_9":
						if (dm_["GHOTEI_T_12_1_8"].C != 0)
							return true;
						break;
					case "GHOTEI_T_13_1_1":
					case "GHOTEI_T_13_1_3":
						if (dm_["GHOTEI_T_13_1_2"].C != 0)
							return true;
						break;
					case "GHOTEI_T_13_1_4":
					case "GHOTEI_T_13_1_6":
						if (dm_["GHOTEI_T_13_1_5"].C != 0)
							return true;
						break;
					// The 14_1_n and 14_2_n cells need two nonzero values: column n of row 4_1 or
					// 4_2, and 14_3_n. Because && short-circuits, 14_3_n is not read when the
					// first value is zero.
					case "GHOTEI_T_14_1_1":
						if (dm_["GHOTEI_T_4_1_1"].C != 0 && dm_["GHOTEI_T_14_3_1"].C != 0)
							return true;
						break;
					case "GHOTEI_T_14_1_2":
						if (dm_["GHOTEI_T_4_1_2"].C != 0 && dm_["GHOTEI_T_14_3_2"].C != 0)
							return true;
						break;
					case "GHOTEI_T_14_1_3":
						if (dm_["GHOTEI_T_4_1_3"].C != 0 && dm_["GHOTEI_T_14_3_3"].C != 0)
							return true;
						break;
					case "GHOTEI_T_14_1_4":
						if (dm_["GHOTEI_T_4_1_4"].C != 0 && dm_["GHOTEI_T_14_3_4"].C != 0)
							return true;
						break;
					case "GHOTEI_T_14_1_5":
						if (dm_["GHOTEI_T_4_1_5"].C != 0 && dm_["GHOTEI_T_14_3_5"].C != 0)
							return true;
						break;
					case "GHOTEI_T_14_1_6":
						if (dm_["GHOTEI_T_4_1_6"].C != 0 && dm_["GHOTEI_T_14_3_6"].C != 0)
							return true;
						break;
					case "GHOTEI_T_14_1_7":
						if (dm_["GHOTEI_T_4_1_7"].C != 0 && dm_["GHOTEI_T_14_3_7"].C != 0)
							return true;
						break;
					case "GHOTEI_T_14_1_8":
						if (dm_["GHOTEI_T_4_1_8"].C != 0 && dm_["GHOTEI_T_14_3_8"].C != 0)
							return true;
						break;
					case "GHOTEI_T_14_1_9":
						if (dm_["GHOTEI_T_4_1_9"].C != 0 && dm_["GHOTEI_T_14_3_9"].C != 0)
							return true;
						break;
					case "GHOTEI_T_14_1_10":
						if (dm_["GHOTEI_T_4_1_10"].C != 0 && dm_["GHOTEI_T_14_3_10"].C != 0)
							return true;
						break;
					case "GHOTEI_T_14_2_1":
						if (dm_["GHOTEI_T_4_2_1"].C != 0 && dm_["GHOTEI_T_14_3_1"].C != 0)
							return true;
						break;
					case "GHOTEI_T_14_2_2":
						if (dm_["GHOTEI_T_4_2_2"].C != 0 && dm_["GHOTEI_T_14_3_2"].C != 0)
							return true;
						break;
					case "GHOTEI_T_14_2_3":
						if (dm_["GHOTEI_T_4_2_3"].C != 0 && dm_["GHOTEI_T_14_3_3"].C != 0)
							return true;
						break;
					case "GHOTEI_T_14_2_4":
						if (dm_["GHOTEI_T_4_2_4"].C != 0 && dm_["GHOTEI_T_14_3_4"].C != 0)
							return true;
						break;
					case "GHOTEI_T_14_2_5":
						if (dm_["GHOTEI_T_4_2_5"].C != 0 && dm_["GHOTEI_T_14_3_5"].C != 0)
							return true;
						break;
					case "GHOTEI_T_14_2_6":
						if (dm_["GHOTEI_T_4_2_6"].C != 0 && dm_["GHOTEI_T_14_3_6"].C != 0)
							return true;
						break;
					case "GHOTEI_T_14_2_7":
						if (dm_["GHOTEI_T_4_2_7"].C != 0 && dm_["GHOTEI_T_14_3_7"].C != 0)
							return true;
						break;
					case "GHOTEI_T_14_2_8":
						if (dm_["GHOTEI_T_4_2_8"].C != 0 && dm_["GHOTEI_T_14_3_8"].C != 0)
							return true;
						break;
					case "GHOTEI_T_14_2_9":
						if (dm_["GHOTEI_T_4_2_9"].C != 0 && dm_["GHOTEI_T_14_3_9"].C != 0)
							return true;
						break;
					case "GHOTEI_T_14_2_10":
						if (dm_["GHOTEI_T_4_2_10"].C != 0 && dm_["GHOTEI_T_14_3_10"].C != 0)
							return true;
						break;
					// Each 14_4_n cell needs only 14_3_n, with no dependence on the row 4 values.
					case "GHOTEI_T_14_4_1":
						if (dm_["GHOTEI_T_14_3_1"].C != 0)
							return true;
						break;
					case "GHOTEI_T_14_4_2":
						if (dm_["GHOTEI_T_14_3_2"].C != 0)
							return true;
						break;
					case "GHOTEI_T_14_4_3":
						if (dm_["GHOTEI_T_14_3_3"].C != 0)
							return true;
						break;
					case "GHOTEI_T_14_4_4":
						if (dm_["GHOTEI_T_14_3_4"].C != 0)
							return true;
						break;
					case "GHOTEI_T_14_4_5":
						if (dm_["GHOTEI_T_14_3_5"].C != 0)
							return true;
						break;
					case "GHOTEI_T_14_4_6":
						if (dm_["GHOTEI_T_14_3_6"].C != 0)
							return true;
						break;
					case "GHOTEI_T_14_4_7":
						if (dm_["GHOTEI_T_14_3_7"].C != 0)
							return true;
						break;
					case "GHOTEI_T_14_4_8":
						if (dm_["GHOTEI_T_14_3_8"].C != 0)
							return true;
						break;
					case "GHOTEI_T_14_4_9":
						if (dm_["GHOTEI_T_14_3_9"].C != 0)
							return true;
						break;
					case "GHOTEI_T_14_4_10":
						if (dm_["GHOTEI_T_14_3_10"].C != 0)
							return true;
						break;
					case "GHOTEI_T_14_5_1":
					case "GHOTEI_T_14_5_3":
						if (dm_["GHOTEI_T_14_5_2"].C != 0)
							return true;
						break;
					// For the 15, 16 and 17 groups the control is the following field: x_1_2
					// controls x_1_1, and x_1_4 controls x_1_3.
					case "GHOTEI_T_15_1_1":
						if (dm_["GHOTEI_T_15_1_2"].C != 0)
							return true;
						break;
					case "GHOTEI_T_15_1_3":
						if (dm_["GHOTEI_T_15_1_4"].C != 0)
							return true;
						break;
					case "GHOTEI_T_16_1_1":
						if (dm_["GHOTEI_T_16_1_2"].C != 0)
							return true;
						break;
					case "GHOTEI_T_16_1_3":
						if (dm_["GHOTEI_T_16_1_4"].C != 0)
							return true;
						break;
					case "GHOTEI_T_17_1_1":
						if (dm_["GHOTEI_T_17_1_2"].C != 0)
							return true;
						break;
					case "GHOTEI_T_17_1_3":
						if (dm_["GHOTEI_T_17_1_4"].C != 0)
							return true;
						break;
					// The 22, 23 and 24 cases repeat the single-control pattern of the 2, 3 and 4
					// groups with their own field numbers.
					case "GHOTEI_T_22_1_2":
						if (dm_["GHOTEI_T_22_1_1"].C != 0)
							return true;
						break;
					case "GHOTEI_T_22_1_4":
						if (dm_["GHOTEI_T_22_1_3"].C != 0)
							return true;
						break;
					case "GHOTEI_T_22_1_6":
						if (dm_["GHOTEI_T_22_1_5"].C != 0)
							return true;
						break;
					case "GHOTEI_T_22_1_9":
						if (dm_["GHOTEI_T_22_1_8"].C != 0)
							return true;
						break;
					case "GHOTEI_T_23_1_3":
						if (dm_["GHOTEI_T_23_1_2"].C != 0)
							return true;
						break;
					case "GHOTEI_T_23_1_6":
						if (dm_["GHOTEI_T_23_1_5"].C != 0)
							return true;
						break;
					case "GHOTEI_T_24_4_1":
						if (dm_["GHOTEI_T_24_3_1"].C != 0)
							return true;
						break;
					case "GHOTEI_T_24_4_2":
						if (dm_["GHOTEI_T_24_3_2"].C != 0)
							return true;
						break;
					case "GHOTEI_T_24_4_3":
						if (dm_["GHOTEI_T_24_3_3"].C != 0)
							return true;
						break;
					case "GHOTEI_T_24_4_4":
						if (dm_["GHOTEI_T_24_3_4"].C != 0)
							return true;
						break;
					case "GHOTEI_T_24_4_5":
						if (dm_["GHOTEI_T_24_3_5"].C != 0)
							return true;
						break;
					case "GHOTEI_T_24_4_6":
						if (dm_["GHOTEI_T_24_3_6"].C != 0)
							return true;
						break;
					case "GHOTEI_T_24_4_7":
						if (dm_["GHOTEI_T_24_3_7"].C != 0)
							return true;
						break;
					case "GHOTEI_T_24_4_8":
						if (dm_["GHOTEI_T_24_3_8"].C != 0)
							return true;
						break;
					case "GHOTEI_T_24_4_9":
						if (dm_["GHOTEI_T_24_3_9"].C != 0)
							return true;
						break;
					case "GHOTEI_T_24_4_10":
						if (dm_["GHOTEI_T_24_3_10"].C != 0)
							return true;
						break;
					case "GHOTEI_T_24_5_3":
						if (dm_["GHOTEI_T_24_5_2"].C != 0)
							return true;
						break;
					// The 32 to 37 cases mirror the 12 to 17 cases. The 34_1_n and 34_2_n cells
					// still take their first condition from row 4_1 or 4_2, not from any 24 or 34
					// row.
					case "GHOTEI_T_32_1_1":
					case "GHOTEI_T_32_1_2":
					case "GHOTEI_T_32_1_4":
						if (dm_["GHOTEI_T_32_1_3"].C != 0)
							return true;
						break;
					case "GHOTEI_T_32_1_6":
						if (dm_["GHOTEI_T_32_1_5"].C != 0)
							return true;
						break;
					case "GHOTEI_T_32_1_7":
					case "GHOTEI_T_32_1_9":
						if (dm_["GHOTEI_T_32_1_8"].C != 0)
							return true;
						break;
					case "GHOTEI_T_33_1_1":
					case "GHOTEI_T_33_1_3":
						if (dm_["GHOTEI_T_33_1_2"].C != 0)
							return true;
						break;
					case "GHOTEI_T_33_1_4":
					case "GHOTEI_T_33_1_6":
						if (dm_["GHOTEI_T_33_1_5"].C != 0)
							return true;
						break;
					case "GHOTEI_T_34_1_1":
						if (dm_["GHOTEI_T_4_1_1"].C != 0 && dm_["GHOTEI_T_34_3_1"].C != 0)
							return true;
						break;
					case "GHOTEI_T_34_1_2":
						if (dm_["GHOTEI_T_4_1_2"].C != 0 && dm_["GHOTEI_T_34_3_2"].C != 0)
							return true;
						break;
					case "GHOTEI_T_34_1_3":
						if (dm_["GHOTEI_T_4_1_3"].C != 0 && dm_["GHOTEI_T_34_3_3"].C != 0)
							return true;
						break;
					case "GHOTEI_T_34_1_4":
						if (dm_["GHOTEI_T_4_1_4"].C != 0 && dm_["GHOTEI_T_34_3_4"].C != 0)
							return true;
						break;
					case "GHOTEI_T_34_1_5":
						if (dm_["GHOTEI_T_4_1_5"].C != 0 && dm_["GHOTEI_T_34_3_5"].C != 0)
							return true;
						break;
					case "GHOTEI_T_34_1_6":
						if (dm_["GHOTEI_T_4_1_6"].C != 0 && dm_["GHOTEI_T_34_3_6"].C != 0)
							return true;
						break;
					case "GHOTEI_T_34_1_7":
						if (dm_["GHOTEI_T_4_1_7"].C != 0 && dm_["GHOTEI_T_34_3_7"].C != 0)
							return true;
						break;
					case "GHOTEI_T_34_1_8":
						if (dm_["GHOTEI_T_4_1_8"].C != 0 && dm_["GHOTEI_T_34_3_8"].C != 0)
							return true;
						break;
					case "GHOTEI_T_34_1_9":
						if (dm_["GHOTEI_T_4_1_9"].C != 0 && dm_["GHOTEI_T_34_3_9"].C != 0)
							return true;
						break;
					case "GHOTEI_T_34_1_10":
						if (dm_["GHOTEI_T_4_1_10"].C != 0 && dm_["GHOTEI_T_34_3_10"].C != 0)
							return true;
						break;
					case "GHOTEI_T_34_2_1":
						if (dm_["GHOTEI_T_4_2_1"].C != 0 && dm_["GHOTEI_T_34_3_1"].C != 0)
							return true;
						break;
					case "GHOTEI_T_34_2_2":
						if (dm_["GHOTEI_T_4_2_2"].C != 0 && dm_["GHOTEI_T_34_3_2"].C != 0)
							return true;
						break;
					case "GHOTEI_T_34_2_3":
						if (dm_["GHOTEI_T_4_2_3"].C != 0 && dm_["GHOTEI_T_34_3_3"].C != 0)
							return true;
						break;
					case "GHOTEI_T_34_2_4":
						if (dm_["GHOTEI_T_4_2_4"].C != 0 && dm_["GHOTEI_T_34_3_4"].C != 0)
							return true;
						break;
					case "GHOTEI_T_34_2_5":
						if (dm_["GHOTEI_T_4_2_5"].C != 0 && dm_["GHOTEI_T_34_3_5"].C != 0)
							return true;
						break;
					case "GHOTEI_T_34_2_6":
						if (dm_["GHOTEI_T_4_2_6"].C != 0 && dm_["GHOTEI_T_34_3_6"].C != 0)
							return true;
						break;
					case "GHOTEI_T_34_2_7":
						if (dm_["GHOTEI_T_4_2_7"].C != 0 && dm_["GHOTEI_T_34_3_7"].C != 0)
							return true;
						break;
					case "GHOTEI_T_34_2_8":
						if (dm_["GHOTEI_T_4_2_8"].C != 0 && dm_["GHOTEI_T_34_3_8"].C != 0)
							return true;
						break;
					case "GHOTEI_T_34_2_9":
						if (dm_["GHOTEI_T_4_2_9"].C != 0 && dm_["GHOTEI_T_34_3_9"].C != 0)
							return true;
						break;
					case "GHOTEI_T_34_2_10":
						if (dm_["GHOTEI_T_4_2_10"].C != 0 && dm_["GHOTEI_T_34_3_10"].C != 0)
							return true;
						break;
					case "GHOTEI_T_34_4_1":
						if (dm_["GHOTEI_T_34_3_1"].C != 0)
							return true;
						break;
					case "GHOTEI_T_34_4_2":
						if (dm_["GHOTEI_T_34_3_2"].C != 0)
							return true;
						break;
					case "GHOTEI_T_34_4_3":
						if (dm_["GHOTEI_T_34_3_3"].C != 0)
							return true;
						break;
					case "GHOTEI_T_34_4_4":
						if (dm_["GHOTEI_T_34_3_4"].C != 0)
							return true;
						break;
					case "GHOTEI_T_34_4_5":
						if (dm_["GHOTEI_T_34_3_5"].C != 0)
							return true;
						break;
					case "GHOTEI_T_34_4_6":
						if (dm_["GHOTEI_T_34_3_6"].C != 0)
							return true;
						break;
					case "GHOTEI_T_34_4_7":
						if (dm_["GHOTEI_T_34_3_7"].C != 0)
							return true;
						break;
					case "GHOTEI_T_34_4_8":
						if (dm_["GHOTEI_T_34_3_8"].C != 0)
							return true;
						break;
					case "GHOTEI_T_34_4_9":
						if (dm_["GHOTEI_T_34_3_9"].C != 0)
							return true;
						break;
					case "GHOTEI_T_34_4_10":
						if (dm_["GHOTEI_T_34_3_10"].C != 0)
							return true;
						break;
					case "GHOTEI_T_34_5_1":
					case "GHOTEI_T_34_5_3":
						if (dm_["GHOTEI_T_34_5_2"].C != 0)
							return true;
						break;
					case "GHOTEI_T_35_1_1":
						if (dm_["GHOTEI_T_35_1_2"].C != 0)
							return true;
						break;
					case "GHOTEI_T_35_1_3":
						if (dm_["GHOTEI_T_35_1_4"].C != 0)
							return true;
						break;
					case "GHOTEI_T_36_1_1":
						if (dm_["GHOTEI_T_36_1_2"].C != 0)
							return true;
						break;
					case "GHOTEI_T_36_1_3":
						if (dm_["GHOTEI_T_36_1_4"].C != 0)
							return true;
						break;
					case "GHOTEI_T_37_1_1":
						if (dm_["GHOTEI_T_37_1_2"].C != 0)
							return true;
						break;
					case "GHOTEI_T_37_1_3":
						if (dm_["GHOTEI_T_37_1_4"].C != 0)
							return true;
						break;
				}
				// This is the default answer for every field name not matched above and for
				// matched fields whose controls are zero.
				return false;
			}

			

			/// <summary>
			/// Mutates the output record in place through ref, changing Text, IsPrint, Range, Font
			/// or Stretch depending on the field. A field name with no case leaves the record
			/// untouched. Most cases read the data manager, and the taxpayer-agent cases also read
			/// base-class print flags.
			/// </summary>
			void JyokenPrint(ref Lambda.Print.OutRecClass outrec_, Lambda.DataManager dm_, int recno_)
			{
				string str;

				// The marker check sits before the switch, so Hantei has run before the marker
				// record itself goes through the field cases.
				if (outrec_.Jyoken.個別判定要素 == "DrawClass初期設定")
				{
					this.Hantei();
				}
				// The cast to object still calls the virtual ToString of the field name, so the
				// key is the same text that Zero switches on.
				switch (((object)outrec_.FieldName).ToString())
				{
					// Replaces the first text with the result of HoteiUtility.ZeimushoNumber,
					// called with the arguments 6 and true.
					case "X_ZEIRISHINumber":
						outrec_.Text[0] = HoteiUtility.ZeimushoNumber(outrec_.Text[0], 6, true);
						break;

					case "X_ZEIMUSHOzeimushoNUM":
					case "X_SEIRIBANGO":
						// Each ideographic space becomes two ASCII spaces before StrConv narrows
						// the remaining wide characters, so the text keeps its two-column width.
						// PadRight then fills to the fixed digit count and never truncates longer
						// text.
						str = Microsoft.VisualBasic.Strings.StrConv(outrec_.Text[0].Replace("　", "  "), Microsoft.VisualBasic.VbStrConv.Narrow, 0);
						outrec_.Text[0] = str.PadRight(outrec_.OutFormat.固定桁数);
						break;

					case "GHOTEI_T_1_1_8":
					case "GHOTEI_T_11_1_8":
					case "GHOTEI_T_21_1_8":
					case "GHOTEI_T_31_1_8":
						{
							// The lookup uses the stored S value from the data manager, not the
							// record's current text. Any value other than the four labels,
							// including an empty one, prints as an empty string.
							string str1 = dm_[((object)outrec_.FieldName).ToString()].S;
							string str2 = "";
							switch (str1)
							{
								case "新　規":
									str2 = "１";
									break;
								case "追　加":
									str2 = "２";
									break;
								case "訂　正":
									str2 = "３";
									break;
								case "無　効":
									str2 = "４";
									break;
							}

							outrec_.Text[0] = str2;
							break;
						}

					case "GHOTEI_T_1_1_9":
					case "GHOTEI_T_1_1_10":
					case "GHOTEI_T_1_1_11":
					case "GHOTEI_T_1_1_12":
					case "GHOTEI_T_1_1_13":
					case "GHOTEI_T_1_1_14":
					case "GHOTEI_T_11_1_9":
					case "GHOTEI_T_11_1_10":
					case "GHOTEI_T_11_1_11":
					case "GHOTEI_T_11_1_12":
					case "GHOTEI_T_11_1_13":
					case "GHOTEI_T_11_1_14":
					case "GHOTEI_T_21_1_9":
					case "GHOTEI_T_21_1_10":
					case "GHOTEI_T_21_1_11":
					case "GHOTEI_T_21_1_12":
					case "GHOTEI_T_21_1_13":
					case "GHOTEI_T_21_1_14":
					case "GHOTEI_T_31_1_9":
					case "GHOTEI_T_31_1_10":
					case "GHOTEI_T_31_1_11":
					case "GHOTEI_T_31_1_12":
					case "GHOTEI_T_31_1_13":
					case "GHOTEI_T_31_1_14":
						{
							// Both half-width and full-width spellings of the media labels map to
							// the same two-digit code. Unmatched values, including the default
							// branch, print as an empty string.
							string str1 = dm_[((object)outrec_.FieldName).ToString()].S;
							string str2 = "";
							switch (str1)
							{
								case "電子":
									str2 = "14";
									break;

								case "FD":
								case "ＦＤ":
									str2 = "15";
									break;

								case "MO":
								case "ＭＯ":
									str2 = "16";
									break;

								case "CD":
								case "ＣＤ":
									str2 = "17";
									break;

								case "DVD":
								case "ＤＶＤ":
									str2 = "18";
									break;

								case "書面":
									str2 = "30";
									break;

								case "他":
									str2 = "99";
									break;

								default:
									break;
							}

							outrec_.Text[0] = str2;
							break;
						}

					case "GHOTEI_T_7_2_1":
					case "GHOTEI_T_17_2_1":
					case "GHOTEI_T_27_2_1":
					case "GHOTEI_T_37_2_1":
						{
							// The companion key is built from 要素１. For example, if 要素１ is 17, the
							// text is read from GHOTEI_T_17_2_2.
							string str7 = dm_[String.Format("GHOTEI_T_{0}_2_2", outrec_.FieldName.要素１)].S;
							// If the record has no text, the companion value is shown alone. If
							// both are present, two lines are printed. If only the record's own
							// text exists, it is left as it is.
							if (outrec_.Text[0] == "")
							{
								outrec_.Text[0] = str7;
							}
							else if (str7 != "")
							{
								// A fresh two-element array replaces Text, so any other entries
								// the record held are dropped. The first element is reread from
								// the data manager rather than copied.
								outrec_.Text = new string[2];
								outrec_.Text[0] = dm_[((object)outrec_.FieldName).ToString()].S;
								outrec_.Text[1] = str7;
							}
							break;
						}
					case "X_DAIHYONM":
						// Visibility of the representative name and its kana comes straight from
						// the base-class flags, with no change to text or position.
						outrec_.IsPrint = this.IsDaihyoushaPrint;
						break;
					case "X_DAIHYONMKN":
						outrec_.IsPrint = this.IsDaihyoushaKanaPrint;
						break;
					case "X_ZEIRISHIJIMUSYONM":
						outrec_.IsPrint = this.isZeirishiJimushoPrint;
						break;
					// Visibility follows isZeirishiPrint. Without the office-name line the field
					// rises 1.5 units, and when the direct-delegation value is empty it also moves
					// to X 113 at font size 2.8. With the office-name line, only the move to X 113
					// applies, and only when that value is empty.
					case "X_ZEIRISHIKATAGAKI":
						outrec_.IsPrint = this.isZeirishiPrint;	// 通常の表示/出力
						if (!this.isZeirishiJimushoPrint)
						{
							if (this.DataManager["X_ZEIRISHITYOKUSETUZYUNIN"].S == String.Empty)
							{
								outrec_.Range = new System.Drawing.RectangleF(113f, outrec_.Range.Y - 1.5f, outrec_.Range.Width, outrec_.Range.Height);
								// The two-argument Font constructor takes only family and size, so
								// style and unit come from that constructor's defaults rather than
								// from the record's font.
								outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 2 * 1.4f);//Ver17.0.0.4(2015/03/02)
							}
							else
							{
								outrec_.Range = new System.Drawing.RectangleF(outrec_.Range.X, outrec_.Range.Y - 1.5f, outrec_.Range.Width, outrec_.Range.Height);
							}
						}
						else
						{
							if (this.DataManager["X_ZEIRISHITYOKUSETUZYUNIN"].S == String.Empty)
								outrec_.Range = new System.Drawing.RectangleF(113f, outrec_.Range.Y, outrec_.Range.Width, outrec_.Range.Height);
						}
						break;
					// The X position depends on which neighbour fields are empty. If the title
					// field is empty, the name goes to X 113. Otherwise, if the direct-delegation
					// field is empty, it goes to X 130. Otherwise the original X is kept. The
					// 1.5-unit rise and the 3.5 font apply only when the office-name line is not
					// printed.
					case "X_ZEIRISHINM":
						outrec_.IsPrint = this.isZeirishiPrint;	// 通常の表示/出力
						if (!this.isZeirishiJimushoPrint)
						{
							if (this.DataManager["X_ZEIRISHIKATAGAKI"].S == String.Empty)
							{
								outrec_.Range = new System.Drawing.RectangleF(113f, outrec_.Range.Y - 1.5f, outrec_.Range.Width, outrec_.Range.Height);
								outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 3.5f);//Ver17.0.0.4(2015/03/02)
							}
							else if (this.DataManager["X_ZEIRISHITYOKUSETUZYUNIN"].S == String.Empty)
							{
								outrec_.Range = new System.Drawing.RectangleF(130f, outrec_.Range.Y - 1.5f, outrec_.Range.Width, outrec_.Range.Height);
								outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 3.5f);//Ver17.0.0.4(2015/03/02)
							}
							else
							{
								outrec_.Range = new System.Drawing.RectangleF(outrec_.Range.X, outrec_.Range.Y - 1.5f, outrec_.Range.Width, outrec_.Range.Height);
							}
						}
						else
						{
							if (this.DataManager["X_ZEIRISHIKATAGAKI"].S == String.Empty)
							{
								outrec_.Range = new System.Drawing.RectangleF(113f, outrec_.Range.Y, outrec_.Range.Width, outrec_.Range.Height);
							}
							else if (this.DataManager["X_ZEIRISHITYOKUSETUZYUNIN"].S == String.Empty)
							{
								outrec_.Range = new System.Drawing.RectangleF(130f, outrec_.Range.Y, outrec_.Range.Width, outrec_.Range.Height);
							}
						}
						break;
					// When the title field is empty, this field moves to X 144 without the
					// office-name line, at font size 2.8, or to X 139 with it. Otherwise it keeps
					// its X, and it still rises 1.5 units when the office line is absent.
					case "X_ZEIRISHITYOKUSETUZYUNIN":
						outrec_.IsPrint = this.isZeirishiPrint;
						if (!this.isZeirishiJimushoPrint)
						{
							if (this.DataManager["X_ZEIRISHIKATAGAKI"].S == String.Empty)
							{
								outrec_.Range = new System.Drawing.RectangleF(144f, outrec_.Range.Y - 1.5f, outrec_.Range.Width, outrec_.Range.Height);
								outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 2 * 1.4f);//Ver17.0.0.4(2015/03/02)
							}
							else
							{
								outrec_.Range = new System.Drawing.RectangleF(outrec_.Range.X, outrec_.Range.Y - 1.5f, outrec_.Range.Width, outrec_.Range.Height);
							}
						}
						else
						{
							if (this.DataManager["X_ZEIRISHIKATAGAKI"].S == String.Empty)
							{
								outrec_.Range = new System.Drawing.RectangleF(139f, outrec_.Range.Y, outrec_.Range.Width, outrec_.Range.Height);
							}
						}
						break;
					// All three phone-number parts share one flag, so they are shown or hidden
					// together.
					case "X_ZEIRISHITELtel1":
					case "X_ZEIRISHITELtel2":
					case "X_ZEIRISHITELtel3":
						outrec_.IsPrint = this.isZeirishiTelPrint;
						break;
					// Only the size changes to 3.5; family comes from the record's font, and style
					// and unit take the constructor's defaults.
					case "X_OHTOSYANM":
						outrec_.Font = new System.Drawing.Font(outrec_.Font.FontFamily, 3.5f);
						break;
					// The field is printed only when IsNenbun is false. The absolute value of
					// X_NENBUN is formatted, trimmed and zero-padded on the left to two
					// characters. If FormatString gives "5" for a value of -5, the result is "05".
					// A three-digit result is not cut.
					case "X_NENBUN":
						outrec_.IsPrint = !this.IsNenbun;
						if (outrec_.IsPrint)
						{
							outrec_.Text[0] = string.Format(outrec_.OutFormat.FormatString, Math.Abs(dm_["X_NENBUN"].I)).Trim().PadLeft(2, '0');
						}
						break;
					case "KKIHON_T_3_1_1":
					case "KKIHON_T_3_1_2":
					case "KKIHON_T_3_1_3":
					case "KKIHON_T_3_1_4":
						// The offsets apply only when the PRINT12 value is 1. Font names other
						// than the three listed keep their original range.
						if (base.DataManager[HoteiUtility.PRINT12].I == 1)
						{
							switch (base.Config.OcrFontName)
							{
								case "OCR-B 申告書【＋,－】":
									// Each OCR font name gets its own small offset and width
									// increase, so the four KKIHON_T_3_1 fields stay aligned with
									// the layout for that font.
									outrec_.Range = new System.Drawing.RectangleF(outrec_.Range.X + 0.4f, outrec_.Range.Y + 0.2f, outrec_.Range.Width, outrec_.Range.Height);
									break;
								case "OCRB":
									outrec_.Range = new System.Drawing.RectangleF(outrec_.Range.X - 0.6f, outrec_.Range.Y + 0.3f, outrec_.Range.Width + 1.5f, outrec_.Range.Height);
									break;
								case "ＭＳ ゴシック":
									outrec_.Range = new System.Drawing.RectangleF(outrec_.Range.X - 1.0f, outrec_.Range.Y + 0.2f, outrec_.Range.Width + 1.8f, outrec_.Range.Height);
									break;
							}
						}
						break;

					case "GHOTEI_T_1_1_18":
					case "GHOTEI_T_11_1_18":
					case "GHOTEI_T_21_1_18":
					case "GHOTEI_T_31_1_18":
						// The first text is replaced with whatever Lambda.Utility.GengoFromShort
						// returns for it.
						outrec_.Text[0] = Lambda.Utility.GengoFromShort(outrec_.Text[0]);
						break;
					case "X_TYOSYUGIMUSYAADR":
						{
							// The byte size picks the font. Up to 48 bytes uses size 2.5 with
							// stretch 1.2. From 49 to 64 bytes uses size 1.9 with stretch 1.58.
							// Above 64 bytes the record keeps its original font and stretch.
							int size = HoteiUtility.GetStringByteSize(outrec_.Text[0]);
							if (size <= 48)
							{
								// The six-argument constructor keeps the record's style, unit,
								// charset and vertical setting and changes only the size.
								outrec_.Font = new System.Drawing.Font(
													outrec_.Font.FontFamily,
													2.5f,
													outrec_.Font.Style,
													outrec_.Font.Unit,
													outrec_.Font.GdiCharSet,
													outrec_.Font.GdiVerticalFont);
								outrec_.Stretch = 1.2f;
							}
							else if (size <= 64)
							{
								outrec_.Font = new System.Drawing.Font(
													outrec_.Font.FontFamily,
													1.9f,
													outrec_.Font.Style,
													outrec_.Font.Unit,
													outrec_.Font.GdiCharSet,
													outrec_.Font.GdiVerticalFont);
								outrec_.Stretch = 1.58f;
							}
						}
						break;
					case "X_JIGYONAIYO":
						// Text of 24 bytes or less gets size 1.7 with stretch 1.5. Longer text
						// keeps the record's font unchanged.
						if (HoteiUtility.GetStringByteSize(outrec_.Text[0]) <= 24)
						{
							outrec_.Font = new System.Drawing.Font(
												outrec_.Font.FontFamily,
												1.7f,
												outrec_.Font.Style,
												outrec_.Font.Unit,
												outrec_.Font.GdiCharSet,
												outrec_.Font.GdiVerticalFont);
							outrec_.Stretch = 1.5f;
						}
						break;
				}
			}
            
			/// <summary>
			/// Ignores str_ and recno_. The drawing id, the record (passed by ref so the helper may
			/// change it) and the PRINT12 value are handed to HoteiUtility.MaskMynumberPRINT.
			/// </summary>
			protected override void onMyNumberPrintIsPrintSetting(ref Lambda.Print.OutRecClass outrec_, string str_, int recno_)
			{
				HoteiUtility.MaskMynumberPRINT(base.ID, ref outrec_, DataManager[HoteiUtility.PRINT12].I);
			}
		}
	}
}
