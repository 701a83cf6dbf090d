/*
 * Packs licence data into short strings over a 32-character alphabet and unpacks them again. The
 * data is a hardware key, product ID, licence number, licence date in whole minutes, a version
 * letter and number, or trial days. CKey holds the shared fields and the base-32 and scrambling
 * helpers. CRegKey, CActivKey, CActivKey_Old and CTestKey each pair an Encode that builds a key
 * from the properties with a Decode that refills the properties from a key. Registration keys stay
 * plain, while activation and test keys go through StrXor, StrXorLiche and a right StrShift on
 * encode, and the reverse order with a left shift on decode. CDeactivKey converts between
 * activation and deactivation strings with the same three helpers.
 */
using System;
using System.Security.Cryptography;
using System.Management;
using System.Runtime.InteropServices;

namespace PrinoVo
{
  /// <summary>
  /// Base for the key types: fields are set through initBase or the properties. The XOR helpers
  /// copy characters missing from convTab unchanged and CodedStr2Num skips them, which is how the
  /// 'W' padding disappears on decode.
  /// </summary>
  [ComVisible(false)]
  public abstract class CKey
  {
    /// <summary>
    /// Packing multipliers: Product_ID is the value modulo 100000 and LicenceNum the next factor of
    /// 100, so Product_ID must stay below 100000 and LicenceNum below 100 or they bleed into the
    /// next field.
    /// </summary>
    public const ulong coProdIdOfs     = 100000;   // 100 000
    public const ulong coLicNumOfs     = 100;      // 100
    /// <summary>
    /// Version letter and number share one value, computed as the letter offset plus the number
    /// times 26.
    /// </summary>
    public const ulong coVerCharVariants = 26;     // 'A' - 'Z'
    public const int HWCodeKeyLen      = 5;
    public const int VerCodeKeyLen     = 5;
    public const int TestCodeKeyLen    = 5;
    public const int CustIDLen         = 10;
    public const int AKCodeKeyLen      = 10;
    /// <summary>
    /// Decoders compare the hyphen-free length with this 15-character total to detect keys that
    /// have no version segment.
    /// </summary>
    public const int coOldKeyLen       = HWCodeKeyLen + AKCodeKeyLen;
    public const int coNewKeyLen       = HWCodeKeyLen + AKCodeKeyLen + VerCodeKeyLen;
    public const string coXORDeactivKeyCode = "CODE";
    public const string coXORActivKeyCode   = "XCDE";

    /// <summary>
    /// Digit alphabet, where a character's position is its 5-bit value. '0', 'Q', 'U' and 'W' are
    /// absent, so 'W' can serve as padding that decoding ignores.
    /// </summary>
    public static char[] convTab = new char[] {'1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'I', 'J', 'K', 'L', 'M', 'N', 'O', 'P', 'R', 'S', 'T', 'V', 'X', 'Y', 'Z'};
    
    /// <summary>
    /// DateTime ticks are 100 ns, so this many ticks is one minute. Dates are stored as whole
    /// minutes after coTimeMinsOffset, so decoded dates lose their seconds.
    /// </summary>
    public const ulong coTicksPerMin = 600000000;   // 600 000 000
    public const ulong coTimeMinsOffset = 1051051680;
    /// <summary>
    /// Number of entries FindConvChar searches; it matches the length of convTab.
    /// </summary>
    public const int coTabSize = 32;

    private int m_Product_ID;
    private ulong m_HWKey;
    private int m_LicenceNum;
    private DateTime m_LicenceDate;
    private int m_VerNum;
    private char m_VerChar;

    /// <summary>
    /// Writes ulNum in base 32, least significant digit first, one convTab character per 5 bits.
    /// For example, 37 gives '6' for 5 then '2' for 1, so "62". Zero gives an empty string, and no
    /// padding is added here.
    /// </summary>
    protected string Num2CodedStr(ulong ulNum)
    {
      string sStr = "";
      while (ulNum > 0)
      {
        ulong ulCurr = (ulNum & 0x1F);
        sStr += convTab[ulCurr];
        ulNum >>= 5;
      }
      return sStr;
    }

    /// <summary>
    /// Inverse of Num2CodedStr, with the first character as the lowest digit. Characters missing
    /// from convTab are skipped without advancing the multiplier, so "62WWW" still decodes to 37.
    /// </summary>
    protected ulong CodedStr2Num(string sCodedStr)
    {
      ulong ulNum = 0;
      ulong ulMul = 1;
      for (int i = 0; i < sCodedStr.Length; ++i)
      {
        int iIndex = FindConvChar(sCodedStr[i]);
        if (iIndex >= 0)
        {
          ulNum += (ulong)iIndex * ulMul;
          ulMul <<= 5;
        }
      }
      return ulNum;
    }

    /// <summary>
    /// Linear search of convTab; -1 means the character is not one of the digits.
    /// </summary>
    protected static int FindConvChar(char cChar)
    {
      for (int i = 0; i < coTabSize; ++i)
        if (convTab[i] == cChar)
          return i;
      return -1;
    }

    /// <summary>
    /// XORs each character's 5-bit value with the value of the key character at the same position,
    /// cycling through the key by i modulo its length. Positions count every character, including
    /// copied ones. Applying it twice with the same key restores the input, which is why Decode
    /// reuses it as its own inverse.
    /// </summary>
    protected static string StrXor(string sCode, string sXORCode)
    {
      string sRes = "";
      for (int i = 0; i < sCode.Length; ++i)
      {
        int iIndex = FindConvChar(sCode[i]);
        if (iIndex >= 0)
        {
          byte ucXorByte = (byte)FindConvChar(sXORCode[i % sXORCode.Length]);
          byte ucRes = (byte)(((byte)iIndex ^ ucXorByte) & 0x1F);
          sRes += convTab[ucRes];
        }
        else
        {
          sRes += sCode[i];
        }
      }

      return sRes;
    }

    /// <summary>
    /// Leaves even positions as they are and XORs each odd position with the value of the character
    /// before it in the input. Because the even characters are unchanged, a second run XORs the
    /// same values back, so the method is its own inverse. Pairs where either character is outside
    /// convTab are left alone.
    /// </summary>
    protected static string StrXorLiche(string sCode)
    {
      string sRes = "";

      for (int i = 0; i < sCode.Length; ++i)
      {
        if ((i % 2) == 0)
        { // Sudy - kopiruju se 1:1 mimo XOR
          sRes += sCode[i];
        }
        else
        { // Liche - prvni se xoruje s inputem, potom se XORuje s outputem
          int x = FindConvChar(sCode[i-1]);
          int y = FindConvChar(sCode[i]);
          if (x >= 0 && y >= 0)
          {
            byte ucRes = (byte)(((byte)y ^ (byte)x) & 0x1F);
            sRes += convTab[ucRes];
          }
          else
          {
            sRes += sCode[i];
          }
        }
      }

      return sRes;
    }

    /// <summary>
    /// Takes out the character at iIdx, rotates the rest by that character's table value modulo the
    /// remaining length, and puts the character back at iIdx. Because the pivot stays put, rotating
    /// the other way with the same iIdx undoes it. Example: "ABCDE" with iIdx 1 rotated right: 'B'
    /// is 10, 10 % 4 = 2, "ACDE" becomes "DEAC", result "DBEAC".
    /// </summary>
    protected static string StrShift(string sCode, int iIdx, bool bRight)
    {
      string sRes = "";
      string sSaved = "";

      char cShift = sCode[iIdx];
      sSaved += cShift;
      sCode = sCode.Remove(iIdx, 1);

      // A pivot outside convTab gives -1, and C# keeps the sign in %, so it is clamped to no
      // rotation. sCode must be longer than iIdx and have at least two characters, or the indexing
      // or the modulo throws.
      int iShift = FindConvChar(cShift) % sCode.Length;
      if (iShift < 0)
        iShift = 0;

      if (bRight)
        iShift = -iShift;

      for (int i = 0; i < sCode.Length; ++i)
      {
        // Adding sCode.Length keeps the index non-negative when iShift is negative (right
        // rotation).
        int iIndex = (sCode.Length + i + iShift) % sCode.Length;
        sRes += sCode[iIndex];
      }

      sRes = sRes.Insert(iIdx, sSaved);
      return sRes;
    }


    protected void initBase(int product_ID, ulong hwKey, int licenceNum, DateTime licenceDate, int verNum, char verChar)
    { 
      Product_ID = product_ID;
      HWKey = hwKey;
      LicenceNum = licenceNum;
      LicenceDate = licenceDate;
      VerNum = verNum;
      VerChar = verChar;
    }

    public CKey()
    {
    }

    public virtual string Encode()
    { 
      return "aaa";
    }

    public virtual void Decode(string regKeyEncoded)
    {
    }

    /// <summary>
    /// Keys may be grouped with hyphens, which are not part of the encoding.
    /// </summary>
    protected string RemoveHyphens(string orig)
    {
      return orig.Replace("-", string.Empty);
    }

    public int Product_ID
    {
      get { return m_Product_ID; }
      set { m_Product_ID = value; }
    }

    public ulong HWKey
    {
      get { return m_HWKey; }
      set { m_HWKey = value; }
    }

    public int LicenceNum
    {
      get { return m_LicenceNum; }
      set { m_LicenceNum = value; }
    }

    public DateTime LicenceDate
    {
      get { return m_LicenceDate; }
      set { m_LicenceDate = value; }
    }

    public int VerNum
    {
      get { return m_VerNum; }
      set { m_VerNum = value; }
    }

    public char VerChar
    {
      get { return m_VerChar; }
      set { m_VerChar = value; }
    }

  }

  [ComVisible(false)]
  public class CRegKey : CKey
  {
    public const int ActualKeyVersion = 1;

    /// <summary>
    /// Kept with the key object but not written into the encoded string.
    /// </summary>
    private string m_Customer_ID;
    private int m_KeyVersion;

    public CRegKey()
    {
    }

    public CRegKey(string customer_ID, int product_ID, ulong hwKey, int licenceNum, DateTime licenceDate, int verNum, char verChar)
    {
      m_Customer_ID = customer_ID;
      m_KeyVersion = ActualKeyVersion;
      initBase(product_ID, hwKey, licenceNum, licenceDate, verNum, verChar);
    }

    /// <summary>
    /// Builds an unscrambled key from three parts: a five-character hardware part, the packed
    /// licence part and a five-character version part. Example: Product_ID 42, LicenceNum 7 and a
    /// date 1000 minutes after the offset pack to 42 + 100000 * (7 + 100 * 1000) = 10,000,700,042.
    /// </summary>
    public override string Encode()
    {
      // Unsigned arithmetic: a date earlier than the offset wraps to a huge value instead of going
      // negative.
      ulong ulLicenceDateMins = (ulong)LicenceDate.Ticks / coTicksPerMin - coTimeMinsOffset;
      ulong ulProdIdPlusLic = (ulong)Product_ID + coProdIdOfs * ((ulong)LicenceNum + (ulong)coLicNumOfs * ulLicenceDateMins);
      // 'C' with VerNum 3 gives 2 + 3 * 26 = 80, encoded as "H3" and padded to "H3WWW".
      ulong ulVerCode = ((ulong)(VerChar - 'A')) % coVerCharVariants + ((ulong)VerNum) * coVerCharVariants;

      // HWKey must fit in five base-32 digits (below 33,554,432), otherwise the later fields
      // shift.
      string sHWKey = Num2CodedStr(HWKey);
      while (sHWKey.Length < HWCodeKeyLen)
        sHWKey += "W";   // Len fill

      // The licence part is not padded. Decode reads exactly ten characters, so the packed value
      // must need exactly ten digits for the version part to line up.
      string sToEnc = sHWKey + Num2CodedStr(ulProdIdPlusLic);
      string sVerCode = Num2CodedStr(ulVerCode);
      while (sVerCode.Length < VerCodeKeyLen)
        sVerCode += "W"; // Len fill

  return sToEnc + sVerCode;
    }

    /// <summary>
    /// Reverses Encode by position after dropping hyphens. A 15-character key is treated as version
    /// 0, with no version part.
    /// </summary>
    public override void Decode(string regKeyEncoded)
    {
      regKeyEncoded = RemoveHyphens(regKeyEncoded);
      if (regKeyEncoded.Length == coOldKeyLen)
        KeyVersion = 0;
      else
        KeyVersion = CRegKey.ActualKeyVersion;

      HWKey = CodedStr2Num(regKeyEncoded.Substring(0, HWCodeKeyLen));

      ulong ulCodedLic = CodedStr2Num(regKeyEncoded.Substring(HWCodeKeyLen, AKCodeKeyLen));
      // Unpacks with the same multipliers in reverse: 10,000,700,042 % 100000 = 42, then 100007 %
      // 100 = 7, leaving 1000 minutes.
      Product_ID = (int)(ulCodedLic % coProdIdOfs);
      ulCodedLic /= coProdIdOfs;
      LicenceNum = (int)(ulCodedLic % coLicNumOfs);
      ulCodedLic /= coLicNumOfs;
      DateTime dtDateTime = new DateTime((Int64)ulCodedLic * (Int64)coTicksPerMin + (Int64)(coTimeMinsOffset * coTicksPerMin));
      LicenceDate = dtDateTime;

      if (KeyVersion == 0)
      {
        // Keys without a version part get fixed defaults.
        VerChar = 'O';
        VerNum = 0;
      }
      else
      {
        ulong ulVerCode = CodedStr2Num(regKeyEncoded.Substring(HWCodeKeyLen + AKCodeKeyLen, VerCodeKeyLen));
        // For a version value of 80 this gives 'A' + 2 = 'C' and 80 / 26 = 3.
        VerChar = (char)('A' + ulVerCode % coVerCharVariants);
        VerNum = (int)(ulVerCode / coVerCharVariants);
      }
    }

    public string Customer_ID
    {
      get { return m_Customer_ID; }
      set { m_Customer_ID = value; }
    }

    public int KeyVersion
    {
      get { return m_KeyVersion; }
      set { m_KeyVersion = value; }
    }

  };

  [ComVisible(false)]
  public class CActivKey : CKey
  {
    public const int ActualKeyVersion = 1;

    private int m_KeyVersion;
    private bool m_Reactivate;
    /// <summary>
    /// Added to the minute count to carry the Reactivate flag. Decode treats any minute count at or
    /// above it as flagged, so plain dates must stay below this many minutes after the offset.
    /// </summary>
    private const ulong coReactivateMod = 49812355;

    public CActivKey()
    {
    }

    public CActivKey(int product_ID, ulong hwKey, int licenceNum, DateTime licenceDate, bool reactivate, int verNum, char verChar, int keyVersion)
    {
      initBase(product_ID, hwKey, licenceNum, licenceDate, verNum, verChar);
      KeyVersion = keyVersion;
      Reactivate = reactivate;
    }

    /// <summary>
    /// Packs the same way as CRegKey.Encode, then scrambles in three steps: XOR with
    /// coXORActivKeyCode, the odd/even XOR, and a right rotation around position 3.
    /// </summary>
    public override string Encode()
    {
      ulong ulLicenceDateMins = (ulong)LicenceDate.Ticks / coTicksPerMin - coTimeMinsOffset;
      if (Reactivate)
        ulLicenceDateMins += coReactivateMod;

      ulong ulProdIdPlusLic = (ulong)Product_ID + coProdIdOfs * ((ulong)LicenceNum + (ulong)coLicNumOfs * ulLicenceDateMins);
      ulong ulVerCode = ((ulong)(VerChar - 'A')) % coVerCharVariants + ((ulong)VerNum) * coVerCharVariants;

      string sHWKey = Num2CodedStr(HWKey);
      while (sHWKey.Length < HWCodeKeyLen)
        sHWKey += "W";   // Len fill

      string sToEnc = sHWKey + Num2CodedStr(ulProdIdPlusLic);
      // KeyVersion 0 yields the 15-character form, which Decode recognises by its length.
      if (KeyVersion > 0)
      {
        string sVerCode = Num2CodedStr(ulVerCode);
        while (sVerCode.Length < VerCodeKeyLen)
          sVerCode += "W"; // Len fill

        sToEnc += sVerCode;
      }

      sToEnc = StrXor(sToEnc, coXORActivKeyCode);
      sToEnc = StrXorLiche(sToEnc);
      sToEnc = StrShift(sToEnc, 3, true);

      return sToEnc;
    }

    /// <summary>
    /// Length is checked before unscrambling; the three steps keep the length, so it matches what
    /// Encode produced. They then run in reverse order, with StrShift turned left.
    /// </summary>
    public override void Decode(string regKeyEncoded)
    {
      regKeyEncoded = RemoveHyphens(regKeyEncoded);
      if (regKeyEncoded.Length == coOldKeyLen)
        KeyVersion = 0;
      else
        KeyVersion = CActivKey.ActualKeyVersion;

      regKeyEncoded = StrShift(regKeyEncoded, 3, false);
      regKeyEncoded = StrXorLiche(regKeyEncoded);
      regKeyEncoded = StrXor(regKeyEncoded, coXORActivKeyCode);

      HWKey = CodedStr2Num(regKeyEncoded.Substring(0, HWCodeKeyLen));

      ulong ulCodedLic = CodedStr2Num(regKeyEncoded.Substring(HWCodeKeyLen, AKCodeKeyLen));
      Product_ID = (int)(ulCodedLic % coProdIdOfs);
      ulCodedLic /= coProdIdOfs;
      LicenceNum = (int)(ulCodedLic % coLicNumOfs);
      ulCodedLic /= coLicNumOfs;

      // Splits the reactivation offset back off the minute count.
      if (ulCodedLic >= coReactivateMod)
      {
        ulCodedLic -= coReactivateMod;
        Reactivate = true;
      }

      DateTime dtDateTime = new DateTime((Int64)(ulCodedLic + coTimeMinsOffset) * (Int64)coTicksPerMin);
      LicenceDate = dtDateTime;

      if (KeyVersion == 0)
      {
        VerChar = 'O';
        VerNum = 0;
      }
      else
      {
        ulong ulVerCode = CodedStr2Num(regKeyEncoded.Substring(HWCodeKeyLen + AKCodeKeyLen, VerCodeKeyLen));
        VerChar = (char)('A' + ulVerCode % coVerCharVariants);
        VerNum = (int)(ulVerCode / coVerCharVariants);
      }
    }

    public bool Reactivate
    {
      get { return m_Reactivate; }
      set { m_Reactivate = value; }
    }

    public int KeyVersion
    {
      get { return m_KeyVersion; }
      set { m_KeyVersion = value; }
    }
  }

  // stejne jako CActivKey, az na verze zkratek (nemusi byt osetreny)
  [ComVisible(false)]
  public class CActivKey_Old : CKey
  {
    private bool m_Reactivate;
    private const ulong coReactivateMod = 49812355;

    public CActivKey_Old()
    {
    }

    /// <summary>
    /// Fixes the version fields to 0 and 'O', the same defaults a version-0 decode uses.
    /// </summary>
    public CActivKey_Old(int product_ID, ulong hwKey, int licenceNum, DateTime licenceDate, bool reactivate)
    {
      initBase(product_ID, hwKey, licenceNum, licenceDate, 0, 'O');
      Reactivate = reactivate;
    }

    /// <summary>
    /// Works like CActivKey.Encode but never appends a version part.
    /// </summary>
    public override string Encode()
    {
      ulong ulLicenceDateMins = (ulong)LicenceDate.Ticks / coTicksPerMin - coTimeMinsOffset;
      if (Reactivate)
        ulLicenceDateMins += coReactivateMod;

      ulong ulProdIdPlusLic = (ulong)Product_ID + coProdIdOfs * ((ulong)LicenceNum + (ulong)coLicNumOfs * ulLicenceDateMins);
      
      string sHWKey = Num2CodedStr(HWKey);
      while (sHWKey.Length < HWCodeKeyLen)
        sHWKey += "W";   // Len fill

      string sToEnc = sHWKey + Num2CodedStr(ulProdIdPlusLic);

      sToEnc = StrXor(sToEnc, coXORActivKeyCode);
      sToEnc = StrXorLiche(sToEnc);
      sToEnc = StrShift(sToEnc, 3, true);

      return sToEnc;
    }

    /// <summary>
    /// Does not check the length and leaves VerNum and VerChar untouched.
    /// </summary>
    public override void Decode(string regKeyEncoded)
    {
      regKeyEncoded = RemoveHyphens(regKeyEncoded);
      
      regKeyEncoded = StrShift(regKeyEncoded, 3, false);
      regKeyEncoded = StrXorLiche(regKeyEncoded);
      regKeyEncoded = StrXor(regKeyEncoded, coXORActivKeyCode);

      HWKey = CodedStr2Num(regKeyEncoded.Substring(0, HWCodeKeyLen));

      ulong ulCodedLic = CodedStr2Num(regKeyEncoded.Substring(HWCodeKeyLen, AKCodeKeyLen));
      Product_ID = (int)(ulCodedLic % coProdIdOfs);
      ulCodedLic /= coProdIdOfs;
      LicenceNum = (int)(ulCodedLic % coLicNumOfs);
      ulCodedLic /= coLicNumOfs;

      if (ulCodedLic >= coReactivateMod)
      {
        ulCodedLic -= coReactivateMod;
        Reactivate = true;
      }

      DateTime dtDateTime = new DateTime((Int64)(ulCodedLic + coTimeMinsOffset) * (Int64)coTicksPerMin);
      LicenceDate = dtDateTime;
    }

    public bool Reactivate
    {
      get { return m_Reactivate; }
      set { m_Reactivate = value; }
    }

  }

  [ComVisible(false)]
  public class CDeactivKey : CKey
  {

    /// <summary>
    /// Scrambles with coXORDeactivKeyCode and rotates right around position 2. GetDeactivationKey
    /// undoes these steps in reverse order, so the two methods are inverses. Hyphens are not
    /// removed first and are moved by the rotation like any other character.
    /// </summary>
    public static string GetActivationKey(string deactivationKey)
    {
      return StrShift(StrXorLiche(StrXor(deactivationKey, coXORDeactivKeyCode)), 2, true);
    }

    public static string GetDeactivationKey(string activationKey)
    {
      return StrXor(StrXorLiche(StrShift(activationKey, 2, false)), coXORDeactivKeyCode);
    }

  }

  [ComVisible(false)]
  public class CTestKey : CKey
  {

    private int m_TestDays;

    public CTestKey()
    {
    }

    /// <summary>
    /// Trial keys carry no hardware key, licence number or date, and VerChar is fixed to 'T'.
    /// </summary>
    public CTestKey(int testDays, int product_ID, int verNum)
    {
      m_TestDays = testDays;
      DateTime licDate = new DateTime(0);
      initBase(product_ID, 0, 0, licDate, verNum, 'T');
    }

    public override string Encode()
    {
      // Product_ID plus days times 100000 must fit the five-character test part (below
      // 33,554,432), so the day count is at most 335. Example: 30 days for product 42 is
      // 3,000,042, which needs exactly five digits.
      ulong ulProdIdPlusDays = (ulong)Product_ID + coProdIdOfs * (ulong)TestDays;

      ulong ulVerCode = ((ulong)(VerChar - 'A')) % coVerCharVariants + ((ulong)VerNum) * coVerCharVariants;

      // Kod Testu
      string sTestKey = Num2CodedStr(ulProdIdPlusDays);
      while (sTestKey.Length < TestCodeKeyLen)
        sTestKey += "W";   // Len fill

      string sVerCode = Num2CodedStr(ulVerCode);
      while (sVerCode.Length < VerCodeKeyLen)
        sVerCode += "W"; // Len fill

      sTestKey += sVerCode;

      sTestKey = StrXor(sTestKey, coXORActivKeyCode);
      sTestKey = StrXorLiche(sTestKey);
      sTestKey = StrShift(sTestKey, 3, true);

      return sTestKey;
    }

    /// <summary>
    /// Expects the ten-character form, test part then version part, and does not check the length.
    /// </summary>
    public override void Decode(string regKeyEncoded)
    {
      regKeyEncoded = RemoveHyphens(regKeyEncoded);
      regKeyEncoded = StrShift(regKeyEncoded, 3, false);
      regKeyEncoded = StrXorLiche(regKeyEncoded);
      regKeyEncoded = StrXor(regKeyEncoded, coXORActivKeyCode);

      ulong ulProdIdPlusDays = CodedStr2Num(regKeyEncoded.Substring(0, TestCodeKeyLen));
      ulong ulVerCode = CodedStr2Num(regKeyEncoded.Substring(TestCodeKeyLen, VerCodeKeyLen));

      Product_ID = (int)(ulProdIdPlusDays % coProdIdOfs);
      TestDays = (int)(ulProdIdPlusDays / coProdIdOfs);

      VerChar = (char)('A' + ulVerCode % coVerCharVariants);
      VerNum = (int)(ulVerCode / coVerCharVariants);
    }

    public int TestDays
    {
      get { return m_TestDays; }
      set { m_TestDays = value; }
    }

  }

}
