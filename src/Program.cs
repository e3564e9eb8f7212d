namespace DradeVik.Addict
{
	/// <summary>
	/// アプリケーションのメインクラスです。
	/// </summary>
	static class Program
	{
		/// <summary>
		/// アプリケーションのメイン エントリ ポイントです。
		/// </summary>
		static void Main(string[] args)
		{
			// The using block disposes the game once Run returns.
			using (Addict g = new Addict())
				g.Run();
		}
	}
}
