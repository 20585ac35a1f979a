/*
 * Holds the print settings that FormPrintSettingCFMLST reads on Load and writes back on OK: the
 * target code, two error filters, the asterisk flag, the select-all state and the list of quoted
 * form captions.
 */
using System.Collections.Generic;

namespace Hand.Fendevio.Hotei37
{
    public class InjiSetteiItemCFMLST
    {
        public InjiSetteiItemCFMLST()
        { 
        
        }
        
        //対象者
        private int injiTarget;
        /// <summary>
        /// The form uses 0 for all, 1 for unregistered only and 2 for errors only; the default is
        /// 0.
        /// </summary>
        public int InjiTarget
        {
            get
            {
                return injiTarget;
            }
            set
            {
                injiTarget = value;
            }
        }
        /// <summary>
        ///  個人(法人)番号をアスタリスクで印刷するかどうか
        /// </summary>
        private bool isPrintMynumber = true;
        /// <summary>
        /// The form stores the negation of its asterisk check box here, so the default true starts
        /// that box unchecked.
        /// </summary>
        public bool IsPrintMynumber
        {
            get
            {
                return isPrintMynumber;
            }
            set
            {
                isPrintMynumber = value;
            }
        }
        /// <summary>
        /// Both error filters default to true and are saved whatever the target is.
        /// </summary>
        private bool isDuplicateError = true;
        public bool IsDuplicateError
        {
            get
            {
                return isDuplicateError;
            }
            set
            {
                this.isDuplicateError = value;
            }
        }

        private bool isNumberError = true;

        public bool IsNumberError
        {
            get
            {
                return isNumberError;
            }
            set
            {
                this.isNumberError = value;
            }
        }

        /// <summary>
        /// The default true matches the initial state of the form's select-all box.
        /// </summary>
        private bool isCheckBoxAll = true;

        public bool IsCheckBoxAll
        {
            get 
            {
                return isCheckBoxAll;
            }
            set
            {
                isCheckBoxAll = value;
            }
        }

        /// <summary>
        /// 印刷帳票リスト
        /// </summary>
        private List<string> injiTyohyoList;

        /// <summary>
        /// Entries are form captions wrapped in single quotes. Null, the default, makes the form
        /// tick every box; the form never saves an empty list.
        /// </summary>
        public List<string> InjiTyohyoList
        {
            get
            {
                return this.injiTyohyoList;
            }
            set
            {
                this.injiTyohyoList = value;
            }
        }
    }
}
