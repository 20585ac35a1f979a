using System;

namespace Hand.Fendevio.Lambda.MyNumberInput
{
  /// <summary>個人番号（12桁）・法人番号（13桁）の検査</summary>
  public static class CheckDigit
  {
    public enum CheckNumResult
    {
      /// <summary>正しい番号</summary>
      OK = 0,
      Success = 0,
      /// <summary>桁数・文字が正しくない</summary>
      FormatError = 1,
      /// <summary>検査用数字が合わない</summary>
      WarningError = 2,
    }

    /// <summary>
    /// 番号を検査する。isCorporate が true なら法人番号（13桁、先頭が検査用数字）、
    /// false なら個人番号（12桁、末尾が検査用数字）。errPos には誤りの位置（0 始まり）を返す。
    /// </summary>
    public static CheckNumResult CheckNumber(string number, bool isCorporate, ref int errPos)
    {
      int length = isCorporate ? 13 : 12;
      errPos = -1;
      if (number == null || number.Length != length)
      {
        errPos = number == null ? 0 : Math.Min(number.Length, length);
        return CheckNumResult.FormatError;
      }
      for (int i = 0; i < number.Length; i++)
      {
        if (number[i] < '0' || number[i] > '9')
        {
          errPos = i;
          return CheckNumResult.FormatError;
        }
      }
      if (isCorporate)
      {
        // 法人番号: 基礎番号12桁の下位から n 桁目 Pn に Qn（奇数 1、偶数 2）を掛けた和を 9 で割った余りを 9 から引く
        int sum = 0;
        for (int n = 1; n <= 12; n++)
        {
          sum += (number[13 - n] - '0') * (n % 2 == 1 ? 1 : 2);
        }
        if (number[0] - '0' != 9 - sum % 9)
        {
          errPos = 0;
          return CheckNumResult.WarningError;
        }
      }
      else
      {
        // 個人番号: 下位から n 桁目 Pn（検査用数字を除く）に Qn（n≦6 は n+1、7≦n は n-5）を掛けた和を 11 で割った余りが
        // 1 以下なら 0、それ以外は 11 から余りを引いた値
        int sum = 0;
        for (int n = 1; n <= 11; n++)
        {
          sum += (number[11 - n] - '0') * (n <= 6 ? n + 1 : n - 5);
        }
        int r = sum % 11;
        int cd = r <= 1 ? 0 : 11 - r;
        if (number[11] - '0' != cd)
        {
          errPos = 11;
          return CheckNumResult.WarningError;
        }
      }
      return CheckNumResult.OK;
    }
  }
}
