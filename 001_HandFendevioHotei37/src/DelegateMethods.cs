namespace Hand.Fendevio.Hotei37
{
    /// <summary> 現在の画面行を取得する。 </summary> 
    public delegate int GetCurrentIndex();

}
