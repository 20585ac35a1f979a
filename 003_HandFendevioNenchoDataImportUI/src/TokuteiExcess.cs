namespace Hand.Fendevio.NenchoDataImport.UI {

	/// <summary>
	/// 特定親族特別控除のエラー内容
	/// </summary>
	public struct TokuteiExcess {
		/// <summary>
		/// 名前
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// エラー内容
		/// </summary>
		public string Text { get; set; }

		/// <summary>
		/// エラー内容を作成
		/// </summary>
		/// <param name="name">名前</param>
		/// <param name="text">エラー内容</param>
		public TokuteiExcess(string name, string text) : this() {
			// The chained this() call sets every field first, which a struct constructor needs
			// before it can assign auto-properties.
			Name = name;
			Text = text;
		}
	}
}
