/*
 * Builds printable form objects from a form identifier and opens the dialogs for previewing, OCR,
 * blank-form, PDF and address printing. An instance gets its state from one of three constructors
 * or from its properties: a DataManager, a DataSet, a MessageManager, two button flags and the
 * CFMLST print settings. The private instance Load picks one of three static Load overloads from
 * that state: the DataSet path when DataSetManager is set, otherwise the DataManager path. Preview
 * loads a form, marks the chosen row for certain identifiers, wraps the draw classes in a preview
 * document, runs a caution check and then shows the preview dialog. Every dialog method catches
 * any exception and shows it through MessageManager under message code "M64", so MessageManager
 * has to be set before these methods are called.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.MahoujinCommon2;

namespace Hand.Fendevio.Hotei37
{
	internal class PrintHotei
	{
		/// <summary>
		/// Static, so one value is shared by every instance of this class.
		/// </summary>
		public static bool IsActived { get; set; }

		/// <summary>
		/// Read directly by OCR, OCR_TEISEI, Atena and Preview, and through the DataManager
		/// property by the other methods, so both routes see the same object.
		/// </summary>
		private DataManager dataManager;
		public DataManager DataManager
		{
			get { return dataManager; }
			set { dataManager = value; }
		}
		/// <summary>
		/// When this is non-null, the instance Load takes the DataSet path even if a DataManager is
		/// also set.
		/// </summary>
		private DataSet datasetManager;
        public DataSet DataSetManager
		{
			get { return datasetManager; }
			set { datasetManager = value; }
		}
		private MessageManager messageManager;
		public MessageManager MessageManager
		{
			get { return messageManager; }
			set { messageManager = value; }
		}
		/// <summary>
		/// Kept apart from messageManager, so setting one does not change the other.
		/// </summary>
		private MessageManager _messageManagerKobetu;
		public MessageManager MessageManagerKobetu
		{
			get { return _messageManagerKobetu; }
			set { _messageManagerKobetu = value; }
		}

		public PrintHotei()
		{
		}

		/// <summary>
		/// Takes the message manager from the data manager's MessageMan, so dataManager_ must not
		/// be null. DataSetManager stays null, so the instance Load uses the DataManager path.
		/// </summary>
		public PrintHotei(DataManager dataManager_)
		{
			this.DataManager = dataManager_;
			this.messageManager = dataManager_.MessageMan;
		}

		/// <summary>
		/// DataManager stays null here unless it is set later. The CFMLST branch of the instance
		/// Load passes this.DataManager on as it stands.
		/// </summary>
		public PrintHotei(DataSet datasetManager_, MessageManager messageManager_)
		{
			this.DataSetManager = datasetManager_;
			this.messageManager = messageManager_;
		}

		//      総括ボタン
        private bool _isSyoukeiButton;

		//      印字設定ボタン
        private bool _isInjiSetteiButton;
        
        //      総括ボタン
        public bool IsSyoukeiButton
        {
            get { return _isSyoukeiButton; }
            set { _isSyoukeiButton = value; }
        }

		//      印字設定ボタン
        public bool IsInjiSetteiButton
        {
            get { return _isInjiSetteiButton; }
            set { _isInjiSetteiButton = value; }
        }

        /// <summary>
        /// Starts as a new instance, so the CFMLST branch passes a settings object even if the
        /// setter is never used.
        /// </summary>
        private InjiSetteiItemCFMLST _injiItemCFMLST = new InjiSetteiItemCFMLST();
        public InjiSetteiItemCFMLST InjiItemCFMLST
        {
            get { return _injiItemCFMLST; }
            set { _injiItemCFMLST = value; }
        }

        //**-------------------------------------------------------------------
        //**      印刷メソッド
        //**-------------------------------------------------------------------

		/// <summary>
		/// 指定されたIDのデータクラスを帳票クラスにレンダリングします
		/// </summary>
		/// <param name="id_">帳票ID</param>
		/// <param name="PreviewFlg_">プレビューかどうかのフラグ</param>
		/// <returns>帳票クラス</returns>
		private PrintClass Load(string id_, bool PreviewFlg_)
		{
            // The DataSet takes precedence, and PreviewFlg_ reaches only the DataManager overload.
            // For example, with DataSetManager set, "LOGLST" gives PrintLOGLST, but "KKIHON"
            // throws FormatException because the DataSet overload knows only DATLST and LOGLST.
            if (this.DataSetManager != null)
            {
                if (id_ == "CFMLST")
                {
                    return Load(id_, this.DataSetManager, this.DataManager, InjiItemCFMLST);
                }
                return Load(id_, this.DataSetManager);
            }

			// The two sort flags are left at their default of false on this path.
			return Load(id_, DataManager,PreviewFlg_);
		}

        /// <summary>
        /// Maps a form identifier to its print class by exact string match. Many identifiers are
        /// aliases that hand a canonical id to the constructor; for example, "GENHYO_16_C" builds
        /// PrintGENHYO with "GENHYO_16". PreviewFlg_ and the sort flags reach only the classes
        /// whose constructors take them, and any identifier not listed throws FormatException.
        /// </summary>
        public static PrintClass Load(string id_, DataManager dm_, bool PreviewFlg_, bool isSortSyozoku_ = false, bool isSortSityou_ = false)
		{
			switch (id_)
			{
				case "KKIHON":
					return new PrintKKIHON(id_, dm_);
				case "KZDAIA":
					return new PrintKZDAIA(id_, dm_);
                // "KSITYO" builds PrintSTYORN with the id "STYORN", while the identifier "STYORN"
                // itself builds the different class PrintSTYORN2 further down.
                case "KSITYO":
                    return new PrintSTYORN("STYORN", dm_);
				case "KSYAIN":
					return new PrintKSYAIN(id_, dm_);
				case "KJUKYU":
					return new PrintKJUKYU(id_, dm_);
				case "KFUDOU":
					return new PrintKFUDOU(id_, dm_);
				case "KMESAI":
                    return new PrintKMESAI(id_, dm_);                    
				case "TMESAI":
                    return new PrintTMESAI(id_, dm_);

				case "KGENBO":
                case "KGENBO_3":
                case "KGENBO_4":
                    return new PrintKGENBO(id_, dm_, PreviewFlg_, isSortSyozoku_, isSortSityou_);

                case "SHOKEN":
                    return new PrintSHOKEN(id_, dm_, isSortSyozoku_);

                case "SKISOH":
                case "SKISOH_1":
                case "SKISOH_2":
                    return new PrintSKISOH(id_, dm_, isSortSyozoku_);

                // The "_C" suffix is dropped before the id is handed on, so the colour and plain
                // identifiers share one layout id.
                case "GENHYO_16_C":
                    return new PrintGENHYO("GENHYO_16", dm_, PreviewFlg_, isSortSyozoku_, isSortSityou_);
                case "GENHYO_16_H_C":
                    return new PrintGENHYO("GENHYO_16_H", dm_, PreviewFlg_, isSortSyozoku_, isSortSityou_);
                case "GENHYO_20_C":
                    return new PrintGENHYO("GENHYO_20", dm_, PreviewFlg_, isSortSyozoku_, isSortSityou_);
                case "GENHYO_14":
                case "GENHYO_14_H":
                case "GENHYO_15":
                case "GENHYO_15_H":
                case "GENHYO_15_PDF":
				case "GENHYO_16":
				case "GENHYO_16_H":
				case "GENHYO_20":
                    return new PrintGENHYO(id_, dm_, PreviewFlg_, isSortSyozoku_, isSortSityou_);
                // Both variants collapse to "GENHYO_17" on the A5 class, which takes no preview
                // flag.
                case "GENHYO_17_M":
                case "GENHYO_17_C":
                    return new PrintGENHYO_A5("GENHYO_17", dm_, isSortSyozoku_, isSortSityou_);
                case "GENHYO_18":
                case "GENHYO_19":
                    return new PrintGENHYO_A5(id_, dm_, isSortSyozoku_, isSortSityou_);
                case "SOKATU":    
                case "SOKATU_0":
                case "SOKATU_C":
                case "SOKATU_2":    
                    // The style is read from the configuration singleton on every call, so a
                    // setting change affects the next Load. A value of 0 gives "SOKATU_0" and any
                    // other value gives "SOKATU_2", whichever of the four identifiers came in.
                    if (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.SokatuPrintStyle == 0)
                    {
                        return new PrintSOKATU("SOKATU_0", dm_);
                    }
                    else
                    {
                        return new PrintSOKATU("SOKATU_2", dm_);
                    }
                    
                case "SOKATU_1_C":
                case "SOKATU_1_M":
                case "SOKATU_3":
                    // The same rule applies to the second group: 0 gives "SOKATU_1" and any other
                    // value gives "SOKATU_3".
                    if (ConfigManager.GetInstance().Setting.HoteiSetting.PrintOption.SokatuPrintStyle == 0)
                    {
                        return new PrintSOKATU("SOKATU_1", dm_);
                    }
                    else
                    {
                        return new PrintSOKATU("SOKATU_3", dm_);
                    }

                case "SHUYOU":
                case "SHUYOU_2":
                    return new PrintSHUYOU(id_, dm_, isSortSyozoku_);
				case "GOTRAN":
					return new PrintGOTRAN(id_, dm_);
				case "HITORI":
					return new PrintGOTRAN1(id_, dm_);
				case "ASSENN":
                case "ASSENN_2":
					return new PrintASSENN(id_, dm_, PreviewFlg_);
				case "HIKYJU":
                case "HIKYJU_2":
					return new PrintHIKYJU(id_, dm_, PreviewFlg_);
				case "HIFUDO":
                case "HIFUDO_2":
					return new PrintHIFUDO(id_, dm_, PreviewFlg_);
				case "YZRIUK":
                case "YZRIUK_2":
					return new PrintYZRIUK(id_, dm_, PreviewFlg_);				
				case "SIYORY":
                case "SIYORY_2":
					return new PrintSIYORY(id_, dm_, PreviewFlg_);
				case "TAISYK_2":
				case "TAISYK_3":
				case "TAISYK_4":
				case "TAISYK_5":
				case "TAISYK_6":
				case "TAISYK_7":
				case "TAISYK_8":
                case "TAISYK_9":
					return new PrintTAISYK(id_, dm_, PreviewFlg_);
				case "HOUSYU":
                case "HOUSYU_2":
					return new PrintHOUSYU(id_, dm_, PreviewFlg_);
				case "TNONYU":
				case "TNONYU_1":
				case "TNONYU_2":
				case "TNONYU_3":
				case "TNONYU_4":
				case "TNONYU_5":
				case "TNONYU_6":
				case "TNONYU_7":
				case "TNONYU_8":
				case "TNONYU_9":
				case "TNONYU_10":
				case "TNONYU_11":
				case "TNONYU_12":
					return new PrintTNONYU(id_, dm_, PreviewFlg_);
				case "NIPPAN":
					return new PrintNIPPAN(id_, dm_);
				case "NNOTOK":
					return new PrintNNOTOK(id_, dm_);
				case "NHOSYU":
					return new PrintNHOSYU(id_, dm_);
				case "HAITOU":                
                case "HAITOU_2":
					return new PrintHAITOU(id_, dm_, PreviewFlg_);
				case "NHAITO":
					return new PrintNHAITO(id_, dm_);
				case "SYAIRN":
					return new PrintSYAIRN(id_, dm_);
				case "STYORN":
                case "STYORN_2":
                case "STYORN_4":
					return new PrintSTYORN2(id_, dm_);
				case "NKANRI":
					return new PrintNKANRI(id_, dm_);
				case "TUKIRN":
					return new PrintTUKIRN(id_, dm_);
				case "NENNRN":
                case "NENNRN_2":
                case "NENNRN_3":
					return new PrintNENNRN(id_, dm_);
				case "NENNTU":
					return new PrintNENNTU(id_, dm_);
				case "TAISRN_1":                
                case "TAISRN":
                    return new PrintTAISRN(id_, dm_);
                case "HOUSRN":
					return new PrintHOUSRN(id_, dm_);				
				case "SIYORN":
					return new PrintSIYORN(id_, dm_);
				case "YUZRRN":
					return new PrintYUZRRN(id_, dm_);				
				case "ASENRN":
					return new PrintASENRN(id_, dm_);
				case "HKYJRN":
					return new PrintHKYJRN(id_, dm_);
				case "HKSIRN":
					return new PrintHKSIRN(id_, dm_);
                case "HITORN":
                case "HITORN_1":
                    return new PrintHITORN(id_, dm_);
                case "NKANRI_1":
                case "NKANRI1":
                    // Both spellings are normalised to "NKANRI_1".
                    return new PrintNKANRI_1("NKANRI_1", dm_);
                // "GHKYJU" and "GHKYJU_1" share the id "GHKYJU", while _2 to _4 keep their own id.
                // The GHFUDO group below follows the same rule.
                case "GHKYJU":
                case "GHKYJU_1":
                    return new PrintGHKYJU("GHKYJU", dm_);
                case "GHKYJU_2":
                case "GHKYJU_3":
                case "GHKYJU_4":
                    return new PrintGHKYJU(id_, dm_);
                case "GHFUDO":
                case "GHFUDO_1":
                    return new PrintGHFUDO("GHFUDO", dm_);
                case "GHFUDO_2":
                case "GHFUDO_3":
                case "GHFUDO_4":
                    return new PrintGHFUDO(id_, dm_);

                // "GHAITO_91" is folded into "GHAITO_90". The other three pass a fixed string
                // equal to their own identifier.
                case "GHAITO_90":
                case "GHAITO_91":
                    return new PrintGHAITO("GHAITO_90", dm_);
                case "GHAITO_92":
                    return new PrintGHAITO("GHAITO_92", dm_);
                case "GHAITO_93":
                    return new PrintGHAITO("GHAITO_93", dm_);
                case "GHAITO_94":
                    return new PrintGHAITO("GHAITO_94", dm_);
 
                // The "_C" forms collapse onto their plain counterparts, and "_1"/"_C1" fall back
                // to the base "GHOTEI".
                case "GHOTEI":
                case "GHOTEI_C":
                case "GHOTEI_1":
                case "GHOTEI_C1":
                    return new PrintGHOTEI("GHOTEI", dm_);
                case "GHOTEI_2":
                case "GHOTEI_C2":
                    return new PrintGHOTEI("GHOTEI_2", dm_);
                case "GHOTEI_3":
                case "GHOTEI_C3":
                    return new PrintGHOTEI("GHOTEI_3", dm_);
                case "GHOTEI_4":
                case "GHOTEI_C4":
                    return new PrintGHOTEI("GHOTEI_4", dm_);
                case "GKYUYO":
                    return new PrintGKYUYO(id_, dm_);
                	
                // The "_1" identifiers (and TAISYK_10) build the separate TEISEI classes, while
                // the base and "_2" forms build the ordinary classes above. For example, TAISYK_1
                // gives PrintTAISYK_TEISEI and TAISYK_2 gives PrintTAISYK.
                case "ASSENN_1":
					return new PrintASSENN_TEISEI(id_, dm_);
				case "HIKYJU_1":
					return new PrintHIKYJU_TEISEI(id_, dm_);
				case "HIFUDO_1":
					return new PrintHIFUDO_TEISEI(id_, dm_);
				case "TAISYK_1":
                case "TAISYK_10":
					return new PrintTAISYK_TEISEI(id_, dm_);
				case "HOUSYU_1":
					return new PrintHOUSYU_TEISEI(id_, dm_);				
				case "SIYORY_1":
					return new PrintSIYORY_TEISEI(id_, dm_);
				case "YZRIUK_1":
					return new PrintYZRIUK_TEISEI(id_, dm_);
				case "HAITOU_1":
					return new PrintHAITOU_TEISEI("HAITOU_1", dm_);
                case "GENHYO_14_Teisei":
                    return new PrintGNEHYO_TEISEI(id_, dm_);
				
				default:
					// Thrown without a message. Preview catches it and reports it as M64 like any
					// other failure.
					throw new System.FormatException();
			}
		}

        //**------------------------------------------------------
        //**     ファイル一覧印刷
        //**================================
        //**     引数追加
        //** ドキュメント一覧          id_
        //** ドキュメント選択          ds_
        //**------------------------------------------------------

        public static PrintClass Load(string id_, DataSet ds_)
        {
            // Knows only the two list forms built from a DataSet. The instance Load sends every
            // non-CFMLST id here when DataSetManager is set.
            switch (id_)
            {
                //**==========================
                //**      送信データ一覧表
                //**==========================
                case "DATLST":
                    return new PrintDATLST(id_, ds_);
                //**==========================
                //**      エラーチェックリスト
                //**==========================
                case "LOGLST":
                    return new PrintLOGLST(id_, ds_);
                default:
                    throw new System.FormatException();
            }
        }

        //**------------------------------------------------------
        //**      DOCUMENT一覧印刷
        //**================================
        //**     引数追加
        //** ドキュメント一覧          id_
        //** ドキュメント選択          ds_
        //** ドキュメント選択          dm_
        //** ドキュメント選択          item_
        //**------------------------------------------------------

        public static PrintClass Load(string id_, DataSet ds_, DataManager dm_, InjiSetteiItemCFMLST item_)
        {
            // Only CFMLST is accepted here. item_ carries the print settings into PrintCFMLST
            // along with both data sources.
            switch (id_)
            {
                //**================================
                //**      ドキュメント選択一覧表
                //**================================
                case "CFMLST":
                    return new PrintCFMLST(id_, ds_, dm_, item_);
                default:
                    throw new System.FormatException();
            }
        }

		/// <summary>
		/// Opens the OCR dialog modally. The using block disposes it once ShowDialog returns.
		/// </summary>
		public void OCR(FormMain formMain_)
		{

            try
            {
                using (PrintOCRDialog dlg = new PrintOCRDialog())
                {
                    dlg.DataManager = this.dataManager;
                    dlg.FormMainBase = formMain_;
                    dlg.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                // The exception is wrapped in a LambdaException with an empty message only to
                // build the detail string shown with M64.
                this.MessageManager.MessageShow("M64", new LambdaException("", ex).GetExceptionDetailString());
            }
		}
        /// <summary>
        /// Same flow as OCR, but uses the correction-form dialog.
        /// </summary>
        public void OCR_TEISEI(FormMain formMain_)
        {

            try
            {
                using (PrintOCRDialogTeisei dlg = new PrintOCRDialogTeisei())
                {
                    dlg.DataManager = this.dataManager;
                    dlg.FormMainBase = formMain_;
                    dlg.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                this.MessageManager.MessageShow("M64", new LambdaException("", ex).GetExceptionDetailString());
            }
        }

        public void Hakushi(FormMain formMain_)
        {
            try
            {
                // Chooses the dialog by the integer value of item "KKIHON_T_1_1_7": 0 opens
                // PrintHakushiDialog and any other value opens the Teisei variant. The lookup sits
                // inside the try, so a failure there is also reported as M64.
                if (DataManager["KKIHON_T_1_1_7"].I == 0)
                {
                    using (PrintHakushiDialog dlg = new PrintHakushiDialog())
                    {
                        dlg.DataManager = this.DataManager;
                        dlg.FormMainBase = formMain_;
                        dlg.ShowDialog();
                    }

                }
                else
                {
                    using (PrintHakushiDialogTeisei dlg = new PrintHakushiDialogTeisei())
                    {
                        dlg.DataManager = this.DataManager;
                        dlg.FormMainBase = formMain_;
                        dlg.ShowDialog();
                    }   
                }
                    
            }
            catch (Exception ex)
            {
                this.MessageManager.MessageShow("M64", new LambdaException("", ex).GetExceptionDetailString());
            }
        }

        /// <summary>
        /// Unlike Hakushi, this does not check KKIHON_T_1_1_7 and always opens the A5 dialog.
        /// </summary>
        public void HakushiA5(FormMain formMain_)
        {
            try
            {
                using (PrintHakushiA5Dialog dlg = new PrintHakushiA5Dialog())
                {
                    dlg.DataManager = this.DataManager;
                    dlg.FormMainBase = formMain_;

                    dlg.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                this.MessageManager.MessageShow("M64", new LambdaException("", ex).GetExceptionDetailString());
            }
        }

        public void PDF(FormMain formMain_)
        {
            try
            {
                // This dialog gets the data manager and form through its constructor instead of
                // through properties.
                using (PDF.HoteiPdfDialog dlg = new PDF.HoteiPdfDialog(DataManager, formMain_))
                {
                    dlg.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                this.MessageManager.MessageShow("M64", new LambdaException("", ex).GetExceptionDetailString());
            }
        }

		/// <summary>
		/// No main form is passed, so the dialog gets only the data manager.
		/// </summary>
		public void Atena()
		{
            try
            {
                using (PrintAtenaDialog dlg = new PrintAtenaDialog())
                {
                    dlg.DataManager = this.dataManager;
                    dlg.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                this.MessageManager.MessageShow("M64", new LambdaException("", ex).GetExceptionDetailString());
            }
		}

		/// <summary>
		/// Loads the form with the preview flag set, marks the row for certain ids, builds a
		/// preview document and shows it only if the caution check passes. Any failure along the
		/// way ends in the M64 message.
		/// </summary>
		public void Preview(string id_, int rowIndex_, FormMain formMain_)
		{
			try
			{
				// Unknown identifiers throw FormatException here, before any dialog or data
				// cleanup runs.
				PrintClass printClass = Load(id_, true);

				// The match is exact, so "KGENBO" gets SetSelectedItems but "KGENBO_3" does not.
				// Identifiers not listed ignore rowIndex_ here, though it is still passed to the
				// dialog below.
				switch (id_)
				{
					case "KMESAI":
					case "TMESAI":
					case "KGENBO":
					case "SHUYOU":
					case "SHOKEN":
					case "SKISOH":
					case "GENHYO_20":
					case "HITORI":
					case "ASSENN":
					case "HIKYJU":
					case "HIFUDO":
					case "HAITOU":
					case "YZRIUK":
					case "SIYORY":
					case "TAISYK_2":
					case "TAISYK_6":
					case "TNONYU":
					case "HOUSYU":
					case "NIPPAN":
					case "NNOTOK":
					case "NHOSYU":
					case "SOKATU":
                    case "GENHYO_14_Teisei":
					case "ASSENN_1":
					case "TAISYK_1":
					case "TAISYK_10":
					case "HIKYJU_1":
					case "HIFUDO_1":
					case "HAITOU_1":
					case "YZRIUK_1":
					case "SIYORY_1":
                    case "HOUSYU_1":
						printClass.SetSelectedItems(rowIndex_);
						break;
				}

				// The document is built before the caution check, because the check takes its
				// DocumentName.
				var document = new HandDocument
					{
						PrintMode = PrintMode.Preview,
						DocumentName = printClass.DocumentName
					};

				document.DrawClassList.AddRange(printClass.DrawClasses);

			    // Skipped when there is no data manager or for CFMLST. The three collections are
			    // emptied before MessageShowCautionPrintPreview runs, so it sees no entries left
			    // from an earlier preview.
			    if (this.dataManager != null && id_ != "CFMLST" )
                {
                    this.dataManager.myHash.Clear();
                    this.dataManager.ListAuthorityErr.Clear();
                    this.dataManager.ListNotExistMynumber.Clear();
                    // A false result ends the preview without showing the dialog.
                    if (!formMain_.MessageShowCautionPrintPreview(id_, document.DocumentName, rowIndex_, true, true))
                    {
                        return;
                    }
                }

                using (PrintPreviewDialog dlg = new PrintPreviewDialog())
                {
                    dlg.ID = id_;
                    dlg.IsRowIndex = rowIndex_;
                    dlg.Document = document;
                    dlg.DataManager = this.DataManager;
                    dlg.MessageMan = this.MessageManager;
                    dlg.FormMainBase = formMain_;

                    // The button flags are copied when the dialog opens, so changing them later
                    // does not affect a dialog already shown.
                    dlg.Option1 = this.IsSyoukeiButton;
                    dlg.Option2 = this.IsInjiSetteiButton;                    

                    dlg.ShowDialog();
                }
			}
			catch (Exception ex)
			{
				this.MessageManager.MessageShow("M64", new LambdaException("", ex).GetExceptionDetailString());
			}
		}
	}
}
