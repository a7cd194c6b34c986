// Sysvoice0001.h
// (Cue名/ACB名/AWB名) = (シート名/出力ファイル名(拡張子なし))
//

#pragma warning disable 1591

internal static class CSysvoice0001_H
{
				 /*  ACB内のキュー数  */
	public const int CRI_SYSVOICE0001_CUENUM =                      (     556);
/*  Cue ID  */
	public const int CRI_SYSVOICE0001_SYSJS_KMI0001_KMI001 =        (       2);
	/// <summary>
	/// Inside the SYSJS_KMI0001 run, an ID is the suffix number plus one. The anchor is KMI001 at 2
	/// on the line above, so KMI030 is 2 + (30 − 1) = 31. No name in this class takes any of the
	/// IDs 3 through 30, so the named values jump from 2 straight to 31 here.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJS_KMI0001_KMI030 =        (      31);
	public const int CRI_SYSVOICE0001_SYSJS_KMI0001_KMI031 =        (      32);
	public const int CRI_SYSVOICE0001_SYSJS_KMI0001_KMI032 =        (      33);
	public const int CRI_SYSVOICE0001_SYSJS_KMI0001_KMI033 =        (      34);
	public const int CRI_SYSVOICE0001_SYSJS_KMI0001_KMI034 =        (      35);
	/// <summary>
	/// The parentheses around each literal are plain grouping and do not change the value. Every
	/// entry is a compile-time int, so it can be used anywhere C# needs a constant expression, such
	/// as a switch case label.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJS_KMI0001_KMI035 =        (      36);
	public const int CRI_SYSVOICE0001_SYSJS_KMI0001_KMI036 =        (      37);
	public const int CRI_SYSVOICE0001_SYSJS_KMI0001_KMI037 =        (      38);
	public const int CRI_SYSVOICE0001_SYSJS_KMI0001_KMI038 =        (      39);
	public const int CRI_SYSVOICE0001_SYSJS_KMI0001_KMI039 =        (      40);
	/// <summary>
	/// Checking the rule partway down the run: KMI040 is 2 + 39 = 41. A const field is copied into
	/// each place that uses it when that code is compiled. The class is internal, so every reader
	/// of these names is built with it, and an edited value reaches them on the next build of that
	/// assembly.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJS_KMI0001_KMI040 =        (      41);
	public const int CRI_SYSVOICE0001_SYSJS_KMI0001_KMI041 =        (      42);
	public const int CRI_SYSVOICE0001_SYSJS_KMI0001_KMI042 =        (      43);
	public const int CRI_SYSVOICE0001_SYSJS_KMI0001_KMI043 =        (      44);
	public const int CRI_SYSVOICE0001_SYSJS_KMI0001_KMI044 =        (      45);
	public const int CRI_SYSVOICE0001_SYSJS_KMI0001_KMI045 =        (      46);
	public const int CRI_SYSVOICE0001_SYSJS_KMI0001_KMI046 =        (      47);
	public const int CRI_SYSVOICE0001_SYSJS_KMI0001_KMI047 =        (      48);
	public const int CRI_SYSVOICE0001_SYSJS_KMI0001_KMI048 =        (      49);
	public const int CRI_SYSVOICE0001_SYSJS_KMI0001_KMI049 =        (      50);
	/// <summary>
	/// KMI050 at 51 ends the first unbroken stretch of this run. KMI030 through KMI050 are 21 names
	/// on the 21 consecutive IDs 31 through 51.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJS_KMI0001_KMI050 =        (      51);
	/// <summary>
	/// The run picks up again at suffix 063 with the same offset: 63 + 1 = 64. The twelve IDs 52
	/// through 63, which lie between KMI050 and this line, have no name in the class.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJS_KMI0001_KMI063 =        (      64);
	public const int CRI_SYSVOICE0001_SYSJS_KMI0001_KMI064 =        (      65);
	public const int CRI_SYSVOICE0001_SYSJS_KMI0001_KMI065 =        (      66);
	public const int CRI_SYSVOICE0001_SYSJS_KMI0001_KMI066 =        (      67);
	public const int CRI_SYSVOICE0001_SYSJS_KMI0001_KMI067 =        (      68);
	public const int CRI_SYSVOICE0001_SYSJS_KMI0001_KMI068 =        (      69);
	public const int CRI_SYSVOICE0001_SYSJS_KMI0001_KMI069 =        (      70);
	/// <summary>
	/// KMI070 at 71 keeps the suffix-plus-one offset. The stretch from 063 to 076 holds 14 names on
	/// consecutive IDs.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJS_KMI0001_KMI070 =        (      71);
	public const int CRI_SYSVOICE0001_SYSJS_KMI0001_KMI071 =        (      72);
	public const int CRI_SYSVOICE0001_SYSJS_KMI0001_KMI072 =        (      73);
	public const int CRI_SYSVOICE0001_SYSJS_KMI0001_KMI073 =        (      74);
	public const int CRI_SYSVOICE0001_SYSJS_KMI0001_KMI074 =        (      75);
	public const int CRI_SYSVOICE0001_SYSJS_KMI0001_KMI075 =        (      76);
	/// <summary>
	/// KMI076 at 77 is the last name in SYSJS_KMI0001. Counting 001, 030–050 and 063–076 gives 1 +
	/// 21 + 14 = 36 names. The same three stretches make up every three-letter run down to
	/// SYSJK_YKA0001.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJS_KMI0001_KMI076 =        (      77);
	/// <summary>
	/// SYSJC_KMI0001 begins 77 IDs after the SYSJS run: 2 + 77 = 79. That leaves ID 78 unnamed
	/// between KMI076 above and this KMI001. Each later three-letter run also opens 77 past the 001
	/// of the run before it.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJC_KMI0001_KMI001 =        (      79);
	/// <summary>
	/// In this run an ID is 79 + (suffix − 1), so KMI030 gives 79 + 29 = 108. The same suffix in
	/// the SYSJS_KMI0001 run is exactly 77 lower: 31 + 77 = 108.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJC_KMI0001_KMI030 =        (     108);
	public const int CRI_SYSVOICE0001_SYSJC_KMI0001_KMI031 =        (     109);
	public const int CRI_SYSVOICE0001_SYSJC_KMI0001_KMI032 =        (     110);
	public const int CRI_SYSVOICE0001_SYSJC_KMI0001_KMI033 =        (     111);
	public const int CRI_SYSVOICE0001_SYSJC_KMI0001_KMI034 =        (     112);
	public const int CRI_SYSVOICE0001_SYSJC_KMI0001_KMI035 =        (     113);
	public const int CRI_SYSVOICE0001_SYSJC_KMI0001_KMI036 =        (     114);
	public const int CRI_SYSVOICE0001_SYSJC_KMI0001_KMI037 =        (     115);
	public const int CRI_SYSVOICE0001_SYSJC_KMI0001_KMI038 =        (     116);
	public const int CRI_SYSVOICE0001_SYSJC_KMI0001_KMI039 =        (     117);
	/// <summary>
	/// Checking partway down: KMI040 is 79 + 39 = 118. That also equals the SYSJS value 41 plus the
	/// run step of 77.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJC_KMI0001_KMI040 =        (     118);
	public const int CRI_SYSVOICE0001_SYSJC_KMI0001_KMI041 =        (     119);
	public const int CRI_SYSVOICE0001_SYSJC_KMI0001_KMI042 =        (     120);
	public const int CRI_SYSVOICE0001_SYSJC_KMI0001_KMI043 =        (     121);
	public const int CRI_SYSVOICE0001_SYSJC_KMI0001_KMI044 =        (     122);
	public const int CRI_SYSVOICE0001_SYSJC_KMI0001_KMI045 =        (     123);
	public const int CRI_SYSVOICE0001_SYSJC_KMI0001_KMI046 =        (     124);
	public const int CRI_SYSVOICE0001_SYSJC_KMI0001_KMI047 =        (     125);
	public const int CRI_SYSVOICE0001_SYSJC_KMI0001_KMI048 =        (     126);
	public const int CRI_SYSVOICE0001_SYSJC_KMI0001_KMI049 =        (     127);
	/// <summary>
	/// KMI050 at 128 closes the first stretch of SYSJC_KMI0001. IDs 129 through 140 carry no name
	/// in the class.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJC_KMI0001_KMI050 =        (     128);
	/// <summary>
	/// KMI063 restarts at 79 + 62 = 141. It sits thirteen above KMI050, the same jump as in the
	/// first run.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJC_KMI0001_KMI063 =        (     141);
	public const int CRI_SYSVOICE0001_SYSJC_KMI0001_KMI064 =        (     142);
	public const int CRI_SYSVOICE0001_SYSJC_KMI0001_KMI065 =        (     143);
	public const int CRI_SYSVOICE0001_SYSJC_KMI0001_KMI066 =        (     144);
	public const int CRI_SYSVOICE0001_SYSJC_KMI0001_KMI067 =        (     145);
	public const int CRI_SYSVOICE0001_SYSJC_KMI0001_KMI068 =        (     146);
	public const int CRI_SYSVOICE0001_SYSJC_KMI0001_KMI069 =        (     147);
	public const int CRI_SYSVOICE0001_SYSJC_KMI0001_KMI070 =        (     148);
	public const int CRI_SYSVOICE0001_SYSJC_KMI0001_KMI071 =        (     149);
	public const int CRI_SYSVOICE0001_SYSJC_KMI0001_KMI072 =        (     150);
	public const int CRI_SYSVOICE0001_SYSJC_KMI0001_KMI073 =        (     151);
	public const int CRI_SYSVOICE0001_SYSJC_KMI0001_KMI074 =        (     152);
	public const int CRI_SYSVOICE0001_SYSJC_KMI0001_KMI075 =        (     153);
	/// <summary>
	/// KMI076 at 154 is 79 + 75. The next ID, 155, gets no name before the SYSJK run opens.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJC_KMI0001_KMI076 =        (     154);
	/// <summary>
	/// SYSJK_KMI0001 starts at 156, which is 79 + 77 or 2 + 2 × 77. For each of KMI, KNK, SEI, KTM
	/// and YKA, the prefixes appear in the order SYSJS, SYSJC, SYSJK. One such set of three runs
	/// therefore covers 3 × 77 = 231 IDs.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJK_KMI0001_KMI001 =        (     156);
	/// <summary>
	/// KMI030 in this run is 156 + 29 = 185. For any named suffix n here the value is 155 + n. For
	/// n = 45 that gives 200, which matches KMI045 a few lines down.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJK_KMI0001_KMI030 =        (     185);
	public const int CRI_SYSVOICE0001_SYSJK_KMI0001_KMI031 =        (     186);
	public const int CRI_SYSVOICE0001_SYSJK_KMI0001_KMI032 =        (     187);
	public const int CRI_SYSVOICE0001_SYSJK_KMI0001_KMI033 =        (     188);
	public const int CRI_SYSVOICE0001_SYSJK_KMI0001_KMI034 =        (     189);
	public const int CRI_SYSVOICE0001_SYSJK_KMI0001_KMI035 =        (     190);
	public const int CRI_SYSVOICE0001_SYSJK_KMI0001_KMI036 =        (     191);
	public const int CRI_SYSVOICE0001_SYSJK_KMI0001_KMI037 =        (     192);
	public const int CRI_SYSVOICE0001_SYSJK_KMI0001_KMI038 =        (     193);
	public const int CRI_SYSVOICE0001_SYSJK_KMI0001_KMI039 =        (     194);
	public const int CRI_SYSVOICE0001_SYSJK_KMI0001_KMI040 =        (     195);
	public const int CRI_SYSVOICE0001_SYSJK_KMI0001_KMI041 =        (     196);
	public const int CRI_SYSVOICE0001_SYSJK_KMI0001_KMI042 =        (     197);
	public const int CRI_SYSVOICE0001_SYSJK_KMI0001_KMI043 =        (     198);
	/// <summary>
	/// KMI044 at 199 fits 155 + 44. Every named value in this run follows that formula.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJK_KMI0001_KMI044 =        (     199);
	public const int CRI_SYSVOICE0001_SYSJK_KMI0001_KMI045 =        (     200);
	public const int CRI_SYSVOICE0001_SYSJK_KMI0001_KMI046 =        (     201);
	public const int CRI_SYSVOICE0001_SYSJK_KMI0001_KMI047 =        (     202);
	public const int CRI_SYSVOICE0001_SYSJK_KMI0001_KMI048 =        (     203);
	public const int CRI_SYSVOICE0001_SYSJK_KMI0001_KMI049 =        (     204);
	/// <summary>
	/// KMI050 at 205 is the last name before the span 206 through 217, which has none.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJK_KMI0001_KMI050 =        (     205);
	/// <summary>
	/// KMI063 is 155 + 63 = 218. It starts the second unbroken stretch of SYSJK_KMI0001.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJK_KMI0001_KMI063 =        (     218);
	public const int CRI_SYSVOICE0001_SYSJK_KMI0001_KMI064 =        (     219);
	public const int CRI_SYSVOICE0001_SYSJK_KMI0001_KMI065 =        (     220);
	public const int CRI_SYSVOICE0001_SYSJK_KMI0001_KMI066 =        (     221);
	public const int CRI_SYSVOICE0001_SYSJK_KMI0001_KMI067 =        (     222);
	public const int CRI_SYSVOICE0001_SYSJK_KMI0001_KMI068 =        (     223);
	public const int CRI_SYSVOICE0001_SYSJK_KMI0001_KMI069 =        (     224);
	public const int CRI_SYSVOICE0001_SYSJK_KMI0001_KMI070 =        (     225);
	public const int CRI_SYSVOICE0001_SYSJK_KMI0001_KMI071 =        (     226);
	public const int CRI_SYSVOICE0001_SYSJK_KMI0001_KMI072 =        (     227);
	public const int CRI_SYSVOICE0001_SYSJK_KMI0001_KMI073 =        (     228);
	public const int CRI_SYSVOICE0001_SYSJK_KMI0001_KMI074 =        (     229);
	public const int CRI_SYSVOICE0001_SYSJK_KMI0001_KMI075 =        (     230);
	/// <summary>
	/// KMI076 at 231 closes the KMI set. Its three runs hold 3 × 36 = 108 names, spread over IDs 2
	/// through 231.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJK_KMI0001_KMI076 =        (     231);
	/// <summary>
	/// The KNK set begins at 233, which is 231 past SYSJS_KMI0001_KMI001 at 2. Moving to the next
	/// three-letter set with the same prefix and suffix therefore adds 231. ID 232, between KMI076
	/// and this line, is unnamed.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJS_KNK0001_KNK001 =        (     233);
	/// <summary>
	/// KNK030 is 233 + 29 = 262. It matches the cross-set step too: SYSJS_KMI0001_KMI030 is 31, and
	/// 31 + 231 = 262.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJS_KNK0001_KNK030 =        (     262);
	public const int CRI_SYSVOICE0001_SYSJS_KNK0001_KNK031 =        (     263);
	public const int CRI_SYSVOICE0001_SYSJS_KNK0001_KNK032 =        (     264);
	public const int CRI_SYSVOICE0001_SYSJS_KNK0001_KNK033 =        (     265);
	public const int CRI_SYSVOICE0001_SYSJS_KNK0001_KNK034 =        (     266);
	public const int CRI_SYSVOICE0001_SYSJS_KNK0001_KNK035 =        (     267);
	public const int CRI_SYSVOICE0001_SYSJS_KNK0001_KNK036 =        (     268);
	public const int CRI_SYSVOICE0001_SYSJS_KNK0001_KNK037 =        (     269);
	public const int CRI_SYSVOICE0001_SYSJS_KNK0001_KNK038 =        (     270);
	public const int CRI_SYSVOICE0001_SYSJS_KNK0001_KNK039 =        (     271);
	/// <summary>
	/// KNK040 at 272 keeps the base-plus-suffix-minus-one rule: 233 + 39.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJS_KNK0001_KNK040 =        (     272);
	public const int CRI_SYSVOICE0001_SYSJS_KNK0001_KNK041 =        (     273);
	public const int CRI_SYSVOICE0001_SYSJS_KNK0001_KNK042 =        (     274);
	public const int CRI_SYSVOICE0001_SYSJS_KNK0001_KNK043 =        (     275);
	public const int CRI_SYSVOICE0001_SYSJS_KNK0001_KNK044 =        (     276);
	public const int CRI_SYSVOICE0001_SYSJS_KNK0001_KNK045 =        (     277);
	public const int CRI_SYSVOICE0001_SYSJS_KNK0001_KNK046 =        (     278);
	public const int CRI_SYSVOICE0001_SYSJS_KNK0001_KNK047 =        (     279);
	public const int CRI_SYSVOICE0001_SYSJS_KNK0001_KNK048 =        (     280);
	public const int CRI_SYSVOICE0001_SYSJS_KNK0001_KNK049 =        (     281);
	/// <summary>
	/// KNK050 at 282 ends the first stretch. IDs 283 through 294 have no name in the class.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJS_KNK0001_KNK050 =        (     282);
	/// <summary>
	/// KNK063 restarts at 233 + 62 = 295.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJS_KNK0001_KNK063 =        (     295);
	public const int CRI_SYSVOICE0001_SYSJS_KNK0001_KNK064 =        (     296);
	public const int CRI_SYSVOICE0001_SYSJS_KNK0001_KNK065 =        (     297);
	public const int CRI_SYSVOICE0001_SYSJS_KNK0001_KNK066 =        (     298);
	public const int CRI_SYSVOICE0001_SYSJS_KNK0001_KNK067 =        (     299);
	public const int CRI_SYSVOICE0001_SYSJS_KNK0001_KNK068 =        (     300);
	public const int CRI_SYSVOICE0001_SYSJS_KNK0001_KNK069 =        (     301);
	public const int CRI_SYSVOICE0001_SYSJS_KNK0001_KNK070 =        (     302);
	public const int CRI_SYSVOICE0001_SYSJS_KNK0001_KNK071 =        (     303);
	public const int CRI_SYSVOICE0001_SYSJS_KNK0001_KNK072 =        (     304);
	public const int CRI_SYSVOICE0001_SYSJS_KNK0001_KNK073 =        (     305);
	public const int CRI_SYSVOICE0001_SYSJS_KNK0001_KNK074 =        (     306);
	public const int CRI_SYSVOICE0001_SYSJS_KNK0001_KNK075 =        (     307);
	/// <summary>
	/// KNK076 at 308 is the last SYSJS_KNK0001 value. ID 309 goes unnamed before the SYSJC run.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJS_KNK0001_KNK076 =        (     308);
	/// <summary>
	/// SYSJC_KNK0001 opens at 310 = 233 + 77. That is the same SYSJS-to-SYSJC step seen in the KMI
	/// set.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJC_KNK0001_KNK001 =        (     310);
	/// <summary>
	/// KNK030 here is 310 + 29 = 339. It is also SYSJC_KMI0001_KMI030 (108) plus 231.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJC_KNK0001_KNK030 =        (     339);
	public const int CRI_SYSVOICE0001_SYSJC_KNK0001_KNK031 =        (     340);
	public const int CRI_SYSVOICE0001_SYSJC_KNK0001_KNK032 =        (     341);
	public const int CRI_SYSVOICE0001_SYSJC_KNK0001_KNK033 =        (     342);
	public const int CRI_SYSVOICE0001_SYSJC_KNK0001_KNK034 =        (     343);
	public const int CRI_SYSVOICE0001_SYSJC_KNK0001_KNK035 =        (     344);
	public const int CRI_SYSVOICE0001_SYSJC_KNK0001_KNK036 =        (     345);
	public const int CRI_SYSVOICE0001_SYSJC_KNK0001_KNK037 =        (     346);
	public const int CRI_SYSVOICE0001_SYSJC_KNK0001_KNK038 =        (     347);
	public const int CRI_SYSVOICE0001_SYSJC_KNK0001_KNK039 =        (     348);
	/// <summary>
	/// KNK040 is 349, which is 309 + 40. In this run, subtracting 309 from any named value gives
	/// back its suffix.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJC_KNK0001_KNK040 =        (     349);
	public const int CRI_SYSVOICE0001_SYSJC_KNK0001_KNK041 =        (     350);
	public const int CRI_SYSVOICE0001_SYSJC_KNK0001_KNK042 =        (     351);
	public const int CRI_SYSVOICE0001_SYSJC_KNK0001_KNK043 =        (     352);
	public const int CRI_SYSVOICE0001_SYSJC_KNK0001_KNK044 =        (     353);
	public const int CRI_SYSVOICE0001_SYSJC_KNK0001_KNK045 =        (     354);
	public const int CRI_SYSVOICE0001_SYSJC_KNK0001_KNK046 =        (     355);
	public const int CRI_SYSVOICE0001_SYSJC_KNK0001_KNK047 =        (     356);
	public const int CRI_SYSVOICE0001_SYSJC_KNK0001_KNK048 =        (     357);
	public const int CRI_SYSVOICE0001_SYSJC_KNK0001_KNK049 =        (     358);
	/// <summary>
	/// KNK050 at 359 ends the first stretch. IDs 360 through 371 have no name.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJC_KNK0001_KNK050 =        (     359);
	/// <summary>
	/// KNK063 is 309 + 63 = 372.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJC_KNK0001_KNK063 =        (     372);
	public const int CRI_SYSVOICE0001_SYSJC_KNK0001_KNK064 =        (     373);
	public const int CRI_SYSVOICE0001_SYSJC_KNK0001_KNK065 =        (     374);
	public const int CRI_SYSVOICE0001_SYSJC_KNK0001_KNK066 =        (     375);
	public const int CRI_SYSVOICE0001_SYSJC_KNK0001_KNK067 =        (     376);
	public const int CRI_SYSVOICE0001_SYSJC_KNK0001_KNK068 =        (     377);
	public const int CRI_SYSVOICE0001_SYSJC_KNK0001_KNK069 =        (     378);
	public const int CRI_SYSVOICE0001_SYSJC_KNK0001_KNK070 =        (     379);
	public const int CRI_SYSVOICE0001_SYSJC_KNK0001_KNK071 =        (     380);
	public const int CRI_SYSVOICE0001_SYSJC_KNK0001_KNK072 =        (     381);
	public const int CRI_SYSVOICE0001_SYSJC_KNK0001_KNK073 =        (     382);
	public const int CRI_SYSVOICE0001_SYSJC_KNK0001_KNK074 =        (     383);
	public const int CRI_SYSVOICE0001_SYSJC_KNK0001_KNK075 =        (     384);
	/// <summary>
	/// KNK076 at 385 closes SYSJC_KNK0001, and ID 386 stays unnamed.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJC_KNK0001_KNK076 =        (     385);
	/// <summary>
	/// SYSJK_KNK0001 opens at 387. That equals 310 + 77 and also SYSJK_KMI0001_KMI001 (156) plus
	/// 231.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJK_KNK0001_KNK001 =        (     387);
	/// <summary>
	/// KNK030 is 387 + 29 = 416.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJK_KNK0001_KNK030 =        (     416);
	public const int CRI_SYSVOICE0001_SYSJK_KNK0001_KNK031 =        (     417);
	public const int CRI_SYSVOICE0001_SYSJK_KNK0001_KNK032 =        (     418);
	public const int CRI_SYSVOICE0001_SYSJK_KNK0001_KNK033 =        (     419);
	public const int CRI_SYSVOICE0001_SYSJK_KNK0001_KNK034 =        (     420);
	public const int CRI_SYSVOICE0001_SYSJK_KNK0001_KNK035 =        (     421);
	public const int CRI_SYSVOICE0001_SYSJK_KNK0001_KNK036 =        (     422);
	public const int CRI_SYSVOICE0001_SYSJK_KNK0001_KNK037 =        (     423);
	public const int CRI_SYSVOICE0001_SYSJK_KNK0001_KNK038 =        (     424);
	public const int CRI_SYSVOICE0001_SYSJK_KNK0001_KNK039 =        (     425);
	/// <summary>
	/// KNK040 is 426, so value − 386 recovers the suffix 40.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJK_KNK0001_KNK040 =        (     426);
	public const int CRI_SYSVOICE0001_SYSJK_KNK0001_KNK041 =        (     427);
	public const int CRI_SYSVOICE0001_SYSJK_KNK0001_KNK042 =        (     428);
	public const int CRI_SYSVOICE0001_SYSJK_KNK0001_KNK043 =        (     429);
	public const int CRI_SYSVOICE0001_SYSJK_KNK0001_KNK044 =        (     430);
	public const int CRI_SYSVOICE0001_SYSJK_KNK0001_KNK045 =        (     431);
	public const int CRI_SYSVOICE0001_SYSJK_KNK0001_KNK046 =        (     432);
	public const int CRI_SYSVOICE0001_SYSJK_KNK0001_KNK047 =        (     433);
	public const int CRI_SYSVOICE0001_SYSJK_KNK0001_KNK048 =        (     434);
	public const int CRI_SYSVOICE0001_SYSJK_KNK0001_KNK049 =        (     435);
	/// <summary>
	/// KNK050 at 436 is followed by the unnamed span 437 through 448.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJK_KNK0001_KNK050 =        (     436);
	/// <summary>
	/// KNK063 is 386 + 63 = 449.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJK_KNK0001_KNK063 =        (     449);
	public const int CRI_SYSVOICE0001_SYSJK_KNK0001_KNK064 =        (     450);
	public const int CRI_SYSVOICE0001_SYSJK_KNK0001_KNK065 =        (     451);
	public const int CRI_SYSVOICE0001_SYSJK_KNK0001_KNK066 =        (     452);
	public const int CRI_SYSVOICE0001_SYSJK_KNK0001_KNK067 =        (     453);
	public const int CRI_SYSVOICE0001_SYSJK_KNK0001_KNK068 =        (     454);
	public const int CRI_SYSVOICE0001_SYSJK_KNK0001_KNK069 =        (     455);
	public const int CRI_SYSVOICE0001_SYSJK_KNK0001_KNK070 =        (     456);
	public const int CRI_SYSVOICE0001_SYSJK_KNK0001_KNK071 =        (     457);
	public const int CRI_SYSVOICE0001_SYSJK_KNK0001_KNK072 =        (     458);
	public const int CRI_SYSVOICE0001_SYSJK_KNK0001_KNK073 =        (     459);
	public const int CRI_SYSVOICE0001_SYSJK_KNK0001_KNK074 =        (     460);
	public const int CRI_SYSVOICE0001_SYSJK_KNK0001_KNK075 =        (     461);
	/// <summary>
	/// KNK076 at 462 closes the KNK set. With two sets finished, the class has named 6 × 36 = 216
	/// IDs, all below 463.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJK_KNK0001_KNK076 =        (     462);
	/// <summary>
	/// The SEI set opens at 464, which is 233 + 231, following the set-to-set step. ID 463 is
	/// unnamed.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJS_SEI0001_SEI001 =        (     464);
	/// <summary>
	/// SEI030 is 464 + 29 = 493. Stated another way, each value in this run is 463 plus its suffix.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJS_SEI0001_SEI030 =        (     493);
	public const int CRI_SYSVOICE0001_SYSJS_SEI0001_SEI031 =        (     494);
	public const int CRI_SYSVOICE0001_SYSJS_SEI0001_SEI032 =        (     495);
	public const int CRI_SYSVOICE0001_SYSJS_SEI0001_SEI033 =        (     496);
	public const int CRI_SYSVOICE0001_SYSJS_SEI0001_SEI034 =        (     497);
	public const int CRI_SYSVOICE0001_SYSJS_SEI0001_SEI035 =        (     498);
	public const int CRI_SYSVOICE0001_SYSJS_SEI0001_SEI036 =        (     499);
	public const int CRI_SYSVOICE0001_SYSJS_SEI0001_SEI037 =        (     500);
	public const int CRI_SYSVOICE0001_SYSJS_SEI0001_SEI038 =        (     501);
	public const int CRI_SYSVOICE0001_SYSJS_SEI0001_SEI039 =        (     502);
	/// <summary>
	/// SEI040 is 503 = 463 + 40. That is also SYSJS_KNK0001_KNK040 (272) plus 231.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJS_SEI0001_SEI040 =        (     503);
	public const int CRI_SYSVOICE0001_SYSJS_SEI0001_SEI041 =        (     504);
	public const int CRI_SYSVOICE0001_SYSJS_SEI0001_SEI042 =        (     505);
	public const int CRI_SYSVOICE0001_SYSJS_SEI0001_SEI043 =        (     506);
	public const int CRI_SYSVOICE0001_SYSJS_SEI0001_SEI044 =        (     507);
	public const int CRI_SYSVOICE0001_SYSJS_SEI0001_SEI045 =        (     508);
	public const int CRI_SYSVOICE0001_SYSJS_SEI0001_SEI046 =        (     509);
	public const int CRI_SYSVOICE0001_SYSJS_SEI0001_SEI047 =        (     510);
	public const int CRI_SYSVOICE0001_SYSJS_SEI0001_SEI048 =        (     511);
	public const int CRI_SYSVOICE0001_SYSJS_SEI0001_SEI049 =        (     512);
	/// <summary>
	/// SEI050 at 513 ends the first stretch, and IDs 514 through 525 are unnamed.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJS_SEI0001_SEI050 =        (     513);
	/// <summary>
	/// SEI063 restarts at 463 + 63 = 526.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJS_SEI0001_SEI063 =        (     526);
	public const int CRI_SYSVOICE0001_SYSJS_SEI0001_SEI064 =        (     527);
	public const int CRI_SYSVOICE0001_SYSJS_SEI0001_SEI065 =        (     528);
	public const int CRI_SYSVOICE0001_SYSJS_SEI0001_SEI066 =        (     529);
	public const int CRI_SYSVOICE0001_SYSJS_SEI0001_SEI067 =        (     530);
	public const int CRI_SYSVOICE0001_SYSJS_SEI0001_SEI068 =        (     531);
	public const int CRI_SYSVOICE0001_SYSJS_SEI0001_SEI069 =        (     532);
	public const int CRI_SYSVOICE0001_SYSJS_SEI0001_SEI070 =        (     533);
	public const int CRI_SYSVOICE0001_SYSJS_SEI0001_SEI071 =        (     534);
	public const int CRI_SYSVOICE0001_SYSJS_SEI0001_SEI072 =        (     535);
	public const int CRI_SYSVOICE0001_SYSJS_SEI0001_SEI073 =        (     536);
	public const int CRI_SYSVOICE0001_SYSJS_SEI0001_SEI074 =        (     537);
	public const int CRI_SYSVOICE0001_SYSJS_SEI0001_SEI075 =        (     538);
	/// <summary>
	/// SEI076 at 539 ends SYSJS_SEI0001. ID 540 has no name.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJS_SEI0001_SEI076 =        (     539);
	/// <summary>
	/// SYSJC_SEI0001 begins at 541 = 464 + 77.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJC_SEI0001_SEI001 =        (     541);
	/// <summary>
	/// SEI030 is 541 + 29 = 570. In this run, subtracting 540 yields the suffix.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJC_SEI0001_SEI030 =        (     570);
	public const int CRI_SYSVOICE0001_SYSJC_SEI0001_SEI031 =        (     571);
	public const int CRI_SYSVOICE0001_SYSJC_SEI0001_SEI032 =        (     572);
	public const int CRI_SYSVOICE0001_SYSJC_SEI0001_SEI033 =        (     573);
	public const int CRI_SYSVOICE0001_SYSJC_SEI0001_SEI034 =        (     574);
	public const int CRI_SYSVOICE0001_SYSJC_SEI0001_SEI035 =        (     575);
	public const int CRI_SYSVOICE0001_SYSJC_SEI0001_SEI036 =        (     576);
	public const int CRI_SYSVOICE0001_SYSJC_SEI0001_SEI037 =        (     577);
	public const int CRI_SYSVOICE0001_SYSJC_SEI0001_SEI038 =        (     578);
	public const int CRI_SYSVOICE0001_SYSJC_SEI0001_SEI039 =        (     579);
	/// <summary>
	/// SEI040 is 580. It matches 540 + 40 and also SYSJC_KNK0001_KNK040 (349) plus 231.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJC_SEI0001_SEI040 =        (     580);
	public const int CRI_SYSVOICE0001_SYSJC_SEI0001_SEI041 =        (     581);
	public const int CRI_SYSVOICE0001_SYSJC_SEI0001_SEI042 =        (     582);
	public const int CRI_SYSVOICE0001_SYSJC_SEI0001_SEI043 =        (     583);
	public const int CRI_SYSVOICE0001_SYSJC_SEI0001_SEI044 =        (     584);
	public const int CRI_SYSVOICE0001_SYSJC_SEI0001_SEI045 =        (     585);
	public const int CRI_SYSVOICE0001_SYSJC_SEI0001_SEI046 =        (     586);
	public const int CRI_SYSVOICE0001_SYSJC_SEI0001_SEI047 =        (     587);
	public const int CRI_SYSVOICE0001_SYSJC_SEI0001_SEI048 =        (     588);
	public const int CRI_SYSVOICE0001_SYSJC_SEI0001_SEI049 =        (     589);
	/// <summary>
	/// SEI050 at 590 closes the first stretch. IDs 591 through 602 are unnamed.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJC_SEI0001_SEI050 =        (     590);
	/// <summary>
	/// SEI063 is 540 + 63 = 603.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJC_SEI0001_SEI063 =        (     603);
	public const int CRI_SYSVOICE0001_SYSJC_SEI0001_SEI064 =        (     604);
	public const int CRI_SYSVOICE0001_SYSJC_SEI0001_SEI065 =        (     605);
	public const int CRI_SYSVOICE0001_SYSJC_SEI0001_SEI066 =        (     606);
	public const int CRI_SYSVOICE0001_SYSJC_SEI0001_SEI067 =        (     607);
	public const int CRI_SYSVOICE0001_SYSJC_SEI0001_SEI068 =        (     608);
	public const int CRI_SYSVOICE0001_SYSJC_SEI0001_SEI069 =        (     609);
	public const int CRI_SYSVOICE0001_SYSJC_SEI0001_SEI070 =        (     610);
	public const int CRI_SYSVOICE0001_SYSJC_SEI0001_SEI071 =        (     611);
	public const int CRI_SYSVOICE0001_SYSJC_SEI0001_SEI072 =        (     612);
	public const int CRI_SYSVOICE0001_SYSJC_SEI0001_SEI073 =        (     613);
	public const int CRI_SYSVOICE0001_SYSJC_SEI0001_SEI074 =        (     614);
	public const int CRI_SYSVOICE0001_SYSJC_SEI0001_SEI075 =        (     615);
	/// <summary>
	/// SEI076 at 616 is the last name in SYSJC_SEI0001. ID 617 follows without a name.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJC_SEI0001_SEI076 =        (     616);
	/// <summary>
	/// SYSJK_SEI0001 opens at 618 = 541 + 77.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJK_SEI0001_SEI001 =        (     618);
	/// <summary>
	/// SEI030 is 618 + 29 = 647, which is 617 plus the suffix.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJK_SEI0001_SEI030 =        (     647);
	public const int CRI_SYSVOICE0001_SYSJK_SEI0001_SEI031 =        (     648);
	public const int CRI_SYSVOICE0001_SYSJK_SEI0001_SEI032 =        (     649);
	public const int CRI_SYSVOICE0001_SYSJK_SEI0001_SEI033 =        (     650);
	public const int CRI_SYSVOICE0001_SYSJK_SEI0001_SEI034 =        (     651);
	public const int CRI_SYSVOICE0001_SYSJK_SEI0001_SEI035 =        (     652);
	public const int CRI_SYSVOICE0001_SYSJK_SEI0001_SEI036 =        (     653);
	public const int CRI_SYSVOICE0001_SYSJK_SEI0001_SEI037 =        (     654);
	public const int CRI_SYSVOICE0001_SYSJK_SEI0001_SEI038 =        (     655);
	public const int CRI_SYSVOICE0001_SYSJK_SEI0001_SEI039 =        (     656);
	/// <summary>
	/// SEI040 is 657 = 617 + 40, and 426 + 231 from the SYSJK_KNK0001 run.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJK_SEI0001_SEI040 =        (     657);
	public const int CRI_SYSVOICE0001_SYSJK_SEI0001_SEI041 =        (     658);
	public const int CRI_SYSVOICE0001_SYSJK_SEI0001_SEI042 =        (     659);
	public const int CRI_SYSVOICE0001_SYSJK_SEI0001_SEI043 =        (     660);
	public const int CRI_SYSVOICE0001_SYSJK_SEI0001_SEI044 =        (     661);
	public const int CRI_SYSVOICE0001_SYSJK_SEI0001_SEI045 =        (     662);
	public const int CRI_SYSVOICE0001_SYSJK_SEI0001_SEI046 =        (     663);
	public const int CRI_SYSVOICE0001_SYSJK_SEI0001_SEI047 =        (     664);
	public const int CRI_SYSVOICE0001_SYSJK_SEI0001_SEI048 =        (     665);
	public const int CRI_SYSVOICE0001_SYSJK_SEI0001_SEI049 =        (     666);
	/// <summary>
	/// SEI050 at 667 is followed by the unnamed IDs 668 through 679.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJK_SEI0001_SEI050 =        (     667);
	/// <summary>
	/// SEI063 is 617 + 63 = 680.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJK_SEI0001_SEI063 =        (     680);
	public const int CRI_SYSVOICE0001_SYSJK_SEI0001_SEI064 =        (     681);
	public const int CRI_SYSVOICE0001_SYSJK_SEI0001_SEI065 =        (     682);
	public const int CRI_SYSVOICE0001_SYSJK_SEI0001_SEI066 =        (     683);
	public const int CRI_SYSVOICE0001_SYSJK_SEI0001_SEI067 =        (     684);
	public const int CRI_SYSVOICE0001_SYSJK_SEI0001_SEI068 =        (     685);
	public const int CRI_SYSVOICE0001_SYSJK_SEI0001_SEI069 =        (     686);
	public const int CRI_SYSVOICE0001_SYSJK_SEI0001_SEI070 =        (     687);
	public const int CRI_SYSVOICE0001_SYSJK_SEI0001_SEI071 =        (     688);
	public const int CRI_SYSVOICE0001_SYSJK_SEI0001_SEI072 =        (     689);
	public const int CRI_SYSVOICE0001_SYSJK_SEI0001_SEI073 =        (     690);
	public const int CRI_SYSVOICE0001_SYSJK_SEI0001_SEI074 =        (     691);
	public const int CRI_SYSVOICE0001_SYSJK_SEI0001_SEI075 =        (     692);
	/// <summary>
	/// SEI076 at 693 closes the SEI set. Three sets now account for 9 × 36 = 324 names.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJK_SEI0001_SEI076 =        (     693);
	/// <summary>
	/// The KTM set begins at 695 = 464 + 231. ID 694 between the sets is unnamed.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJS_KTM0001_KTM001 =        (     695);
	/// <summary>
	/// KTM030 is 695 + 29 = 724. In this run each value is 694 plus its suffix.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJS_KTM0001_KTM030 =        (     724);
	public const int CRI_SYSVOICE0001_SYSJS_KTM0001_KTM031 =        (     725);
	public const int CRI_SYSVOICE0001_SYSJS_KTM0001_KTM032 =        (     726);
	public const int CRI_SYSVOICE0001_SYSJS_KTM0001_KTM033 =        (     727);
	public const int CRI_SYSVOICE0001_SYSJS_KTM0001_KTM034 =        (     728);
	public const int CRI_SYSVOICE0001_SYSJS_KTM0001_KTM035 =        (     729);
	public const int CRI_SYSVOICE0001_SYSJS_KTM0001_KTM036 =        (     730);
	public const int CRI_SYSVOICE0001_SYSJS_KTM0001_KTM037 =        (     731);
	public const int CRI_SYSVOICE0001_SYSJS_KTM0001_KTM038 =        (     732);
	public const int CRI_SYSVOICE0001_SYSJS_KTM0001_KTM039 =        (     733);
	/// <summary>
	/// KTM040 is 734. That is 694 + 40, and also SYSJS_SEI0001_SEI040 (503) plus 231.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJS_KTM0001_KTM040 =        (     734);
	public const int CRI_SYSVOICE0001_SYSJS_KTM0001_KTM041 =        (     735);
	public const int CRI_SYSVOICE0001_SYSJS_KTM0001_KTM042 =        (     736);
	public const int CRI_SYSVOICE0001_SYSJS_KTM0001_KTM043 =        (     737);
	public const int CRI_SYSVOICE0001_SYSJS_KTM0001_KTM044 =        (     738);
	public const int CRI_SYSVOICE0001_SYSJS_KTM0001_KTM045 =        (     739);
	public const int CRI_SYSVOICE0001_SYSJS_KTM0001_KTM046 =        (     740);
	public const int CRI_SYSVOICE0001_SYSJS_KTM0001_KTM047 =        (     741);
	public const int CRI_SYSVOICE0001_SYSJS_KTM0001_KTM048 =        (     742);
	public const int CRI_SYSVOICE0001_SYSJS_KTM0001_KTM049 =        (     743);
	/// <summary>
	/// KTM050 at 744 ends the first stretch. IDs 745 through 756 have no name.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJS_KTM0001_KTM050 =        (     744);
	/// <summary>
	/// KTM063 is 694 + 63 = 757.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJS_KTM0001_KTM063 =        (     757);
	public const int CRI_SYSVOICE0001_SYSJS_KTM0001_KTM064 =        (     758);
	public const int CRI_SYSVOICE0001_SYSJS_KTM0001_KTM065 =        (     759);
	public const int CRI_SYSVOICE0001_SYSJS_KTM0001_KTM066 =        (     760);
	public const int CRI_SYSVOICE0001_SYSJS_KTM0001_KTM067 =        (     761);
	public const int CRI_SYSVOICE0001_SYSJS_KTM0001_KTM068 =        (     762);
	public const int CRI_SYSVOICE0001_SYSJS_KTM0001_KTM069 =        (     763);
	public const int CRI_SYSVOICE0001_SYSJS_KTM0001_KTM070 =        (     764);
	public const int CRI_SYSVOICE0001_SYSJS_KTM0001_KTM071 =        (     765);
	public const int CRI_SYSVOICE0001_SYSJS_KTM0001_KTM072 =        (     766);
	public const int CRI_SYSVOICE0001_SYSJS_KTM0001_KTM073 =        (     767);
	public const int CRI_SYSVOICE0001_SYSJS_KTM0001_KTM074 =        (     768);
	public const int CRI_SYSVOICE0001_SYSJS_KTM0001_KTM075 =        (     769);
	/// <summary>
	/// KTM076 at 770 finishes SYSJS_KTM0001, and ID 771 is unnamed.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJS_KTM0001_KTM076 =        (     770);
	/// <summary>
	/// SYSJC_KTM0001 starts at 772 = 695 + 77.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJC_KTM0001_KTM001 =        (     772);
	/// <summary>
	/// KTM030 is 772 + 29 = 801, or 771 plus the suffix.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJC_KTM0001_KTM030 =        (     801);
	public const int CRI_SYSVOICE0001_SYSJC_KTM0001_KTM031 =        (     802);
	public const int CRI_SYSVOICE0001_SYSJC_KTM0001_KTM032 =        (     803);
	public const int CRI_SYSVOICE0001_SYSJC_KTM0001_KTM033 =        (     804);
	public const int CRI_SYSVOICE0001_SYSJC_KTM0001_KTM034 =        (     805);
	public const int CRI_SYSVOICE0001_SYSJC_KTM0001_KTM035 =        (     806);
	public const int CRI_SYSVOICE0001_SYSJC_KTM0001_KTM036 =        (     807);
	public const int CRI_SYSVOICE0001_SYSJC_KTM0001_KTM037 =        (     808);
	public const int CRI_SYSVOICE0001_SYSJC_KTM0001_KTM038 =        (     809);
	public const int CRI_SYSVOICE0001_SYSJC_KTM0001_KTM039 =        (     810);
	/// <summary>
	/// KTM040 is 811 = 771 + 40, also 580 + 231 from SYSJC_SEI0001.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJC_KTM0001_KTM040 =        (     811);
	public const int CRI_SYSVOICE0001_SYSJC_KTM0001_KTM041 =        (     812);
	public const int CRI_SYSVOICE0001_SYSJC_KTM0001_KTM042 =        (     813);
	public const int CRI_SYSVOICE0001_SYSJC_KTM0001_KTM043 =        (     814);
	public const int CRI_SYSVOICE0001_SYSJC_KTM0001_KTM044 =        (     815);
	public const int CRI_SYSVOICE0001_SYSJC_KTM0001_KTM045 =        (     816);
	public const int CRI_SYSVOICE0001_SYSJC_KTM0001_KTM046 =        (     817);
	public const int CRI_SYSVOICE0001_SYSJC_KTM0001_KTM047 =        (     818);
	public const int CRI_SYSVOICE0001_SYSJC_KTM0001_KTM048 =        (     819);
	public const int CRI_SYSVOICE0001_SYSJC_KTM0001_KTM049 =        (     820);
	/// <summary>
	/// KTM050 at 821 closes the first stretch. IDs 822 through 833 are unnamed.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJC_KTM0001_KTM050 =        (     821);
	/// <summary>
	/// KTM063 is 771 + 63 = 834.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJC_KTM0001_KTM063 =        (     834);
	public const int CRI_SYSVOICE0001_SYSJC_KTM0001_KTM064 =        (     835);
	public const int CRI_SYSVOICE0001_SYSJC_KTM0001_KTM065 =        (     836);
	public const int CRI_SYSVOICE0001_SYSJC_KTM0001_KTM066 =        (     837);
	public const int CRI_SYSVOICE0001_SYSJC_KTM0001_KTM067 =        (     838);
	public const int CRI_SYSVOICE0001_SYSJC_KTM0001_KTM068 =        (     839);
	public const int CRI_SYSVOICE0001_SYSJC_KTM0001_KTM069 =        (     840);
	public const int CRI_SYSVOICE0001_SYSJC_KTM0001_KTM070 =        (     841);
	public const int CRI_SYSVOICE0001_SYSJC_KTM0001_KTM071 =        (     842);
	public const int CRI_SYSVOICE0001_SYSJC_KTM0001_KTM072 =        (     843);
	public const int CRI_SYSVOICE0001_SYSJC_KTM0001_KTM073 =        (     844);
	public const int CRI_SYSVOICE0001_SYSJC_KTM0001_KTM074 =        (     845);
	public const int CRI_SYSVOICE0001_SYSJC_KTM0001_KTM075 =        (     846);
	/// <summary>
	/// KTM076 at 847 ends the run. ID 848 has no name.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJC_KTM0001_KTM076 =        (     847);
	/// <summary>
	/// SYSJK_KTM0001 opens at 849 = 772 + 77.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJK_KTM0001_KTM001 =        (     849);
	/// <summary>
	/// KTM030 is 849 + 29 = 878. Subtracting 848 from any named value here returns its suffix.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJK_KTM0001_KTM030 =        (     878);
	public const int CRI_SYSVOICE0001_SYSJK_KTM0001_KTM031 =        (     879);
	public const int CRI_SYSVOICE0001_SYSJK_KTM0001_KTM032 =        (     880);
	public const int CRI_SYSVOICE0001_SYSJK_KTM0001_KTM033 =        (     881);
	public const int CRI_SYSVOICE0001_SYSJK_KTM0001_KTM034 =        (     882);
	public const int CRI_SYSVOICE0001_SYSJK_KTM0001_KTM035 =        (     883);
	public const int CRI_SYSVOICE0001_SYSJK_KTM0001_KTM036 =        (     884);
	public const int CRI_SYSVOICE0001_SYSJK_KTM0001_KTM037 =        (     885);
	public const int CRI_SYSVOICE0001_SYSJK_KTM0001_KTM038 =        (     886);
	public const int CRI_SYSVOICE0001_SYSJK_KTM0001_KTM039 =        (     887);
	/// <summary>
	/// KTM040 is 888 = 848 + 40. That also equals SYSJK_SEI0001_SEI040 (657) plus 231.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJK_KTM0001_KTM040 =        (     888);
	public const int CRI_SYSVOICE0001_SYSJK_KTM0001_KTM041 =        (     889);
	public const int CRI_SYSVOICE0001_SYSJK_KTM0001_KTM042 =        (     890);
	public const int CRI_SYSVOICE0001_SYSJK_KTM0001_KTM043 =        (     891);
	public const int CRI_SYSVOICE0001_SYSJK_KTM0001_KTM044 =        (     892);
	public const int CRI_SYSVOICE0001_SYSJK_KTM0001_KTM045 =        (     893);
	public const int CRI_SYSVOICE0001_SYSJK_KTM0001_KTM046 =        (     894);
	public const int CRI_SYSVOICE0001_SYSJK_KTM0001_KTM047 =        (     895);
	public const int CRI_SYSVOICE0001_SYSJK_KTM0001_KTM048 =        (     896);
	public const int CRI_SYSVOICE0001_SYSJK_KTM0001_KTM049 =        (     897);
	/// <summary>
	/// KTM050 at 898 precedes the unnamed span 899 through 910.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJK_KTM0001_KTM050 =        (     898);
	/// <summary>
	/// KTM063 is 848 + 63 = 911.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJK_KTM0001_KTM063 =        (     911);
	public const int CRI_SYSVOICE0001_SYSJK_KTM0001_KTM064 =        (     912);
	public const int CRI_SYSVOICE0001_SYSJK_KTM0001_KTM065 =        (     913);
	public const int CRI_SYSVOICE0001_SYSJK_KTM0001_KTM066 =        (     914);
	public const int CRI_SYSVOICE0001_SYSJK_KTM0001_KTM067 =        (     915);
	public const int CRI_SYSVOICE0001_SYSJK_KTM0001_KTM068 =        (     916);
	public const int CRI_SYSVOICE0001_SYSJK_KTM0001_KTM069 =        (     917);
	public const int CRI_SYSVOICE0001_SYSJK_KTM0001_KTM070 =        (     918);
	public const int CRI_SYSVOICE0001_SYSJK_KTM0001_KTM071 =        (     919);
	public const int CRI_SYSVOICE0001_SYSJK_KTM0001_KTM072 =        (     920);
	public const int CRI_SYSVOICE0001_SYSJK_KTM0001_KTM073 =        (     921);
	public const int CRI_SYSVOICE0001_SYSJK_KTM0001_KTM074 =        (     922);
	public const int CRI_SYSVOICE0001_SYSJK_KTM0001_KTM075 =        (     923);
	/// <summary>
	/// KTM076 at 924 closes the KTM set. The class has now named 12 × 36 = 432 IDs, all below 925.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJK_KTM0001_KTM076 =        (     924);
	/// <summary>
	/// The YKA set starts at 926 = 695 + 231. ID 925 is unnamed.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJS_YKA0001_YKA001 =        (     926);
	/// <summary>
	/// YKA030 is 926 + 29 = 955. Values in this run are 925 plus the suffix.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJS_YKA0001_YKA030 =        (     955);
	public const int CRI_SYSVOICE0001_SYSJS_YKA0001_YKA031 =        (     956);
	public const int CRI_SYSVOICE0001_SYSJS_YKA0001_YKA032 =        (     957);
	public const int CRI_SYSVOICE0001_SYSJS_YKA0001_YKA033 =        (     958);
	public const int CRI_SYSVOICE0001_SYSJS_YKA0001_YKA034 =        (     959);
	public const int CRI_SYSVOICE0001_SYSJS_YKA0001_YKA035 =        (     960);
	public const int CRI_SYSVOICE0001_SYSJS_YKA0001_YKA036 =        (     961);
	public const int CRI_SYSVOICE0001_SYSJS_YKA0001_YKA037 =        (     962);
	public const int CRI_SYSVOICE0001_SYSJS_YKA0001_YKA038 =        (     963);
	public const int CRI_SYSVOICE0001_SYSJS_YKA0001_YKA039 =        (     964);
	/// <summary>
	/// YKA040 is 965. That is 925 + 40, and also SYSJS_KTM0001_KTM040 (734) plus 231.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJS_YKA0001_YKA040 =        (     965);
	public const int CRI_SYSVOICE0001_SYSJS_YKA0001_YKA041 =        (     966);
	public const int CRI_SYSVOICE0001_SYSJS_YKA0001_YKA042 =        (     967);
	public const int CRI_SYSVOICE0001_SYSJS_YKA0001_YKA043 =        (     968);
	public const int CRI_SYSVOICE0001_SYSJS_YKA0001_YKA044 =        (     969);
	public const int CRI_SYSVOICE0001_SYSJS_YKA0001_YKA045 =        (     970);
	public const int CRI_SYSVOICE0001_SYSJS_YKA0001_YKA046 =        (     971);
	public const int CRI_SYSVOICE0001_SYSJS_YKA0001_YKA047 =        (     972);
	public const int CRI_SYSVOICE0001_SYSJS_YKA0001_YKA048 =        (     973);
	public const int CRI_SYSVOICE0001_SYSJS_YKA0001_YKA049 =        (     974);
	/// <summary>
	/// YKA050 at 975 ends the first stretch. IDs 976 through 987 have no name.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJS_YKA0001_YKA050 =        (     975);
	/// <summary>
	/// YKA063 is 925 + 63 = 988.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJS_YKA0001_YKA063 =        (     988);
	public const int CRI_SYSVOICE0001_SYSJS_YKA0001_YKA064 =        (     989);
	public const int CRI_SYSVOICE0001_SYSJS_YKA0001_YKA065 =        (     990);
	public const int CRI_SYSVOICE0001_SYSJS_YKA0001_YKA066 =        (     991);
	public const int CRI_SYSVOICE0001_SYSJS_YKA0001_YKA067 =        (     992);
	public const int CRI_SYSVOICE0001_SYSJS_YKA0001_YKA068 =        (     993);
	public const int CRI_SYSVOICE0001_SYSJS_YKA0001_YKA069 =        (     994);
	public const int CRI_SYSVOICE0001_SYSJS_YKA0001_YKA070 =        (     995);
	public const int CRI_SYSVOICE0001_SYSJS_YKA0001_YKA071 =        (     996);
	public const int CRI_SYSVOICE0001_SYSJS_YKA0001_YKA072 =        (     997);
	public const int CRI_SYSVOICE0001_SYSJS_YKA0001_YKA073 =        (     998);
	public const int CRI_SYSVOICE0001_SYSJS_YKA0001_YKA074 =        (     999);
	public const int CRI_SYSVOICE0001_SYSJS_YKA0001_YKA075 =        (    1000);
	/// <summary>
	/// YKA076 at 1001 ends SYSJS_YKA0001. ID 1002 is unnamed.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJS_YKA0001_YKA076 =        (    1001);
	/// <summary>
	/// SYSJC_YKA0001 begins at 1003 = 926 + 77. From here on the values need four digits, and the
	/// extra digit fills the padding inside the parentheses.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJC_YKA0001_YKA001 =        (    1003);
	/// <summary>
	/// YKA030 is 1003 + 29 = 1032, i.e. 1002 plus the suffix.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJC_YKA0001_YKA030 =        (    1032);
	public const int CRI_SYSVOICE0001_SYSJC_YKA0001_YKA031 =        (    1033);
	public const int CRI_SYSVOICE0001_SYSJC_YKA0001_YKA032 =        (    1034);
	public const int CRI_SYSVOICE0001_SYSJC_YKA0001_YKA033 =        (    1035);
	public const int CRI_SYSVOICE0001_SYSJC_YKA0001_YKA034 =        (    1036);
	public const int CRI_SYSVOICE0001_SYSJC_YKA0001_YKA035 =        (    1037);
	public const int CRI_SYSVOICE0001_SYSJC_YKA0001_YKA036 =        (    1038);
	public const int CRI_SYSVOICE0001_SYSJC_YKA0001_YKA037 =        (    1039);
	public const int CRI_SYSVOICE0001_SYSJC_YKA0001_YKA038 =        (    1040);
	public const int CRI_SYSVOICE0001_SYSJC_YKA0001_YKA039 =        (    1041);
	/// <summary>
	/// YKA040 is 1042 = 1002 + 40, also 811 + 231 from SYSJC_KTM0001.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJC_YKA0001_YKA040 =        (    1042);
	public const int CRI_SYSVOICE0001_SYSJC_YKA0001_YKA041 =        (    1043);
	public const int CRI_SYSVOICE0001_SYSJC_YKA0001_YKA042 =        (    1044);
	public const int CRI_SYSVOICE0001_SYSJC_YKA0001_YKA043 =        (    1045);
	public const int CRI_SYSVOICE0001_SYSJC_YKA0001_YKA044 =        (    1046);
	public const int CRI_SYSVOICE0001_SYSJC_YKA0001_YKA045 =        (    1047);
	public const int CRI_SYSVOICE0001_SYSJC_YKA0001_YKA046 =        (    1048);
	public const int CRI_SYSVOICE0001_SYSJC_YKA0001_YKA047 =        (    1049);
	public const int CRI_SYSVOICE0001_SYSJC_YKA0001_YKA048 =        (    1050);
	public const int CRI_SYSVOICE0001_SYSJC_YKA0001_YKA049 =        (    1051);
	/// <summary>
	/// YKA050 at 1052 closes the first stretch. IDs 1053 through 1064 are unnamed.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJC_YKA0001_YKA050 =        (    1052);
	/// <summary>
	/// YKA063 is 1002 + 63 = 1065.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJC_YKA0001_YKA063 =        (    1065);
	public const int CRI_SYSVOICE0001_SYSJC_YKA0001_YKA064 =        (    1066);
	public const int CRI_SYSVOICE0001_SYSJC_YKA0001_YKA065 =        (    1067);
	public const int CRI_SYSVOICE0001_SYSJC_YKA0001_YKA066 =        (    1068);
	public const int CRI_SYSVOICE0001_SYSJC_YKA0001_YKA067 =        (    1069);
	public const int CRI_SYSVOICE0001_SYSJC_YKA0001_YKA068 =        (    1070);
	public const int CRI_SYSVOICE0001_SYSJC_YKA0001_YKA069 =        (    1071);
	public const int CRI_SYSVOICE0001_SYSJC_YKA0001_YKA070 =        (    1072);
	public const int CRI_SYSVOICE0001_SYSJC_YKA0001_YKA071 =        (    1073);
	public const int CRI_SYSVOICE0001_SYSJC_YKA0001_YKA072 =        (    1074);
	public const int CRI_SYSVOICE0001_SYSJC_YKA0001_YKA073 =        (    1075);
	public const int CRI_SYSVOICE0001_SYSJC_YKA0001_YKA074 =        (    1076);
	public const int CRI_SYSVOICE0001_SYSJC_YKA0001_YKA075 =        (    1077);
	/// <summary>
	/// YKA076 at 1078 ends the run, and ID 1079 has no name.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJC_YKA0001_YKA076 =        (    1078);
	/// <summary>
	/// SYSJK_YKA0001 starts at 1080 = 1003 + 77. It is the fifteenth and last run built from the
	/// 001, 030–050 and 063–076 stretches.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJK_YKA0001_YKA001 =        (    1080);
	/// <summary>
	/// YKA030 is 1080 + 29 = 1109. Here the value is 1079 plus the suffix.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJK_YKA0001_YKA030 =        (    1109);
	public const int CRI_SYSVOICE0001_SYSJK_YKA0001_YKA031 =        (    1110);
	public const int CRI_SYSVOICE0001_SYSJK_YKA0001_YKA032 =        (    1111);
	public const int CRI_SYSVOICE0001_SYSJK_YKA0001_YKA033 =        (    1112);
	public const int CRI_SYSVOICE0001_SYSJK_YKA0001_YKA034 =        (    1113);
	public const int CRI_SYSVOICE0001_SYSJK_YKA0001_YKA035 =        (    1114);
	public const int CRI_SYSVOICE0001_SYSJK_YKA0001_YKA036 =        (    1115);
	public const int CRI_SYSVOICE0001_SYSJK_YKA0001_YKA037 =        (    1116);
	public const int CRI_SYSVOICE0001_SYSJK_YKA0001_YKA038 =        (    1117);
	public const int CRI_SYSVOICE0001_SYSJK_YKA0001_YKA039 =        (    1118);
	/// <summary>
	/// YKA040 is 1119 = 1079 + 40. That also equals SYSJK_KTM0001_KTM040 (888) plus 231.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJK_YKA0001_YKA040 =        (    1119);
	public const int CRI_SYSVOICE0001_SYSJK_YKA0001_YKA041 =        (    1120);
	public const int CRI_SYSVOICE0001_SYSJK_YKA0001_YKA042 =        (    1121);
	public const int CRI_SYSVOICE0001_SYSJK_YKA0001_YKA043 =        (    1122);
	public const int CRI_SYSVOICE0001_SYSJK_YKA0001_YKA044 =        (    1123);
	public const int CRI_SYSVOICE0001_SYSJK_YKA0001_YKA045 =        (    1124);
	public const int CRI_SYSVOICE0001_SYSJK_YKA0001_YKA046 =        (    1125);
	public const int CRI_SYSVOICE0001_SYSJK_YKA0001_YKA047 =        (    1126);
	public const int CRI_SYSVOICE0001_SYSJK_YKA0001_YKA048 =        (    1127);
	public const int CRI_SYSVOICE0001_SYSJK_YKA0001_YKA049 =        (    1128);
	/// <summary>
	/// YKA050 at 1129 precedes the unnamed IDs 1130 through 1141.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJK_YKA0001_YKA050 =        (    1129);
	/// <summary>
	/// YKA063 is 1079 + 63 = 1142.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJK_YKA0001_YKA063 =        (    1142);
	public const int CRI_SYSVOICE0001_SYSJK_YKA0001_YKA064 =        (    1143);
	public const int CRI_SYSVOICE0001_SYSJK_YKA0001_YKA065 =        (    1144);
	public const int CRI_SYSVOICE0001_SYSJK_YKA0001_YKA066 =        (    1145);
	public const int CRI_SYSVOICE0001_SYSJK_YKA0001_YKA067 =        (    1146);
	public const int CRI_SYSVOICE0001_SYSJK_YKA0001_YKA068 =        (    1147);
	public const int CRI_SYSVOICE0001_SYSJK_YKA0001_YKA069 =        (    1148);
	public const int CRI_SYSVOICE0001_SYSJK_YKA0001_YKA070 =        (    1149);
	public const int CRI_SYSVOICE0001_SYSJK_YKA0001_YKA071 =        (    1150);
	public const int CRI_SYSVOICE0001_SYSJK_YKA0001_YKA072 =        (    1151);
	public const int CRI_SYSVOICE0001_SYSJK_YKA0001_YKA073 =        (    1152);
	public const int CRI_SYSVOICE0001_SYSJK_YKA0001_YKA074 =        (    1153);
	public const int CRI_SYSVOICE0001_SYSJK_YKA0001_YKA075 =        (    1154);
	/// <summary>
	/// YKA076 at 1155 closes the last three-letter run. The fifteen runs total 15 × 36 = 540 names.
	/// Unlike the end of every earlier run, no unnamed ID follows: the next value, 1156, is already
	/// taken by the TYN0001 names.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJK_YKA0001_YKA076 =        (    1155);
	/// <summary>
	/// TYN0001 is laid out differently from the runs above. Only the SYSJS prefix appears, the
	/// suffixes start at 000, and the value is 1156 plus the suffix. TYN000 is therefore 1156,
	/// directly after YKA076 at 1155.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJS_TYN0001_TYN000 =        (    1156);
	/// <summary>
	/// TYN001 is 1156 + 1 = 1157. TYN000 through TYN005 occupy the six consecutive IDs 1156 through
	/// 1161.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJS_TYN0001_TYN001 =        (    1157);
	public const int CRI_SYSVOICE0001_SYSJS_TYN0001_TYN002 =        (    1158);
	public const int CRI_SYSVOICE0001_SYSJS_TYN0001_TYN003 =        (    1159);
	public const int CRI_SYSVOICE0001_SYSJS_TYN0001_TYN004 =        (    1160);
	/// <summary>
	/// TYN005 at 1161 ends the first TYN stretch.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJS_TYN0001_TYN005 =        (    1161);
	/// <summary>
	/// TYN009 is 1156 + 9 = 1165. Suffixes 006 through 008, which would be IDs 1162 through 1164,
	/// have no name in the class.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJS_TYN0001_TYN009 =        (    1165);
	public const int CRI_SYSVOICE0001_SYSJS_TYN0001_TYN010 =        (    1166);
	public const int CRI_SYSVOICE0001_SYSJS_TYN0001_TYN011 =        (    1167);
	public const int CRI_SYSVOICE0001_SYSJS_TYN0001_TYN012 =        (    1168);
	/// <summary>
	/// TYN013 is 1169 = 1156 + 13. TYN009 through TYN018 are ten names on consecutive IDs.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJS_TYN0001_TYN013 =        (    1169);
	public const int CRI_SYSVOICE0001_SYSJS_TYN0001_TYN014 =        (    1170);
	public const int CRI_SYSVOICE0001_SYSJS_TYN0001_TYN015 =        (    1171);
	public const int CRI_SYSVOICE0001_SYSJS_TYN0001_TYN016 =        (    1172);
	public const int CRI_SYSVOICE0001_SYSJS_TYN0001_TYN017 =        (    1173);
	/// <summary>
	/// TYN018 at 1174 is the largest value in the class, and the values rise strictly down the
	/// file, so no two names share an ID. Counting names gives 540 + 6 + 10 = 556, equal to
	/// CRI_SYSVOICE0001_CUENUM. That constant matches the number of names, not the highest value of
	/// 1174.
	/// </summary>
	public const int CRI_SYSVOICE0001_SYSJS_TYN0001_TYN018 =        (    1174);
}
