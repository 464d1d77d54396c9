public partial class MLString {

	/// <summary>
	/// Each property here is a static, read-only getter that passes a key string to
	/// edStr.Inst.GetStr and returns the result unchanged. This class stores no text, so the value
	/// comes from that lookup each time the getter runs. The key is the property's own name,
	/// written out as a separate literal. Renaming the property leaves the key unchanged, but
	/// editing the literal changes which entry is read.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00028 { get { return edStr.Inst.GetStr("Text00028"); } }

	/// <summary>
	/// Every property in this part of the class has the same attribute arguments: Languages is
	/// LanguageType.All, Inline is false, and Example and Note are empty literals. A property added
	/// by copying one of these entries gets identical metadata.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00032 { get { return edStr.Inst.GetStr("Text00032"); } }

	/// <summary>
	/// The getter reads edStr.Inst on every access rather than holding a reference in this class.
	/// Each read therefore goes through whatever instance that member returns at the moment of the
	/// call.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00033 { get { return edStr.Inst.GetStr("Text00033"); } }

	/// <summary>
	/// Nothing in these getters checks or changes the returned string. What comes back for a key
	/// that has no entry is decided entirely by GetStr, not here.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00034 { get { return edStr.Inst.GetStr("Text00034"); } }

	/// <summary>
	/// The properties are static, so callers read them as MLString.TextNNNNN without creating an
	/// MLString instance.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00035 { get { return edStr.Inst.GetStr("Text00035"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00042 { get { return edStr.Inst.GetStr("Text00042"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00043 { get { return edStr.Inst.GetStr("Text00043"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00049 { get { return edStr.Inst.GetStr("Text00049"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00050 { get { return edStr.Inst.GetStr("Text00050"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00051 { get { return edStr.Inst.GetStr("Text00051"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00052 { get { return edStr.Inst.GetStr("Text00052"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00053 { get { return edStr.Inst.GetStr("Text00053"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00062 { get { return edStr.Inst.GetStr("Text00062"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00067 { get { return edStr.Inst.GetStr("Text00067"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00071 { get { return edStr.Inst.GetStr("Text00071"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00072 { get { return edStr.Inst.GetStr("Text00072"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00073 { get { return edStr.Inst.GetStr("Text00073"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00074 { get { return edStr.Inst.GetStr("Text00074"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00076 { get { return edStr.Inst.GetStr("Text00076"); } }

	/// <summary>
	/// The entries are kept in ascending order of their numeric key, and each key literal matches
	/// its property name. Keeping both in step makes a given key easy to find by number.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00091 { get { return edStr.Inst.GetStr("Text00091"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00093 { get { return edStr.Inst.GetStr("Text00093"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00100 { get { return edStr.Inst.GetStr("Text00100"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00103 { get { return edStr.Inst.GetStr("Text00103"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00104 { get { return edStr.Inst.GetStr("Text00104"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00105 { get { return edStr.Inst.GetStr("Text00105"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00106 { get { return edStr.Inst.GetStr("Text00106"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00107 { get { return edStr.Inst.GetStr("Text00107"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00108 { get { return edStr.Inst.GetStr("Text00108"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00109 { get { return edStr.Inst.GetStr("Text00109"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00112 { get { return edStr.Inst.GetStr("Text00112"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00113 { get { return edStr.Inst.GetStr("Text00113"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00115 { get { return edStr.Inst.GetStr("Text00115"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00116 { get { return edStr.Inst.GetStr("Text00116"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00117 { get { return edStr.Inst.GetStr("Text00117"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00118 { get { return edStr.Inst.GetStr("Text00118"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00119 { get { return edStr.Inst.GetStr("Text00119"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00120 { get { return edStr.Inst.GetStr("Text00120"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00121 { get { return edStr.Inst.GetStr("Text00121"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00123 { get { return edStr.Inst.GetStr("Text00123"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00124 { get { return edStr.Inst.GetStr("Text00124"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00125 { get { return edStr.Inst.GetStr("Text00125"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00129 { get { return edStr.Inst.GetStr("Text00129"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00130 { get { return edStr.Inst.GetStr("Text00130"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00131 { get { return edStr.Inst.GetStr("Text00131"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00132 { get { return edStr.Inst.GetStr("Text00132"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00133 { get { return edStr.Inst.GetStr("Text00133"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00141 { get { return edStr.Inst.GetStr("Text00141"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00143 { get { return edStr.Inst.GetStr("Text00143"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00144 { get { return edStr.Inst.GetStr("Text00144"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00145 { get { return edStr.Inst.GetStr("Text00145"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00146 { get { return edStr.Inst.GetStr("Text00146"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00147 { get { return edStr.Inst.GetStr("Text00147"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00148 { get { return edStr.Inst.GetStr("Text00148"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00150 { get { return edStr.Inst.GetStr("Text00150"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00151 { get { return edStr.Inst.GetStr("Text00151"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00152 { get { return edStr.Inst.GetStr("Text00152"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00153 { get { return edStr.Inst.GetStr("Text00153"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00155 { get { return edStr.Inst.GetStr("Text00155"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00156 { get { return edStr.Inst.GetStr("Text00156"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00158 { get { return edStr.Inst.GetStr("Text00158"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00161 { get { return edStr.Inst.GetStr("Text00161"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00162 { get { return edStr.Inst.GetStr("Text00162"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00163 { get { return edStr.Inst.GetStr("Text00163"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00164 { get { return edStr.Inst.GetStr("Text00164"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00165 { get { return edStr.Inst.GetStr("Text00165"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00166 { get { return edStr.Inst.GetStr("Text00166"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00167 { get { return edStr.Inst.GetStr("Text00167"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00168 { get { return edStr.Inst.GetStr("Text00168"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00169 { get { return edStr.Inst.GetStr("Text00169"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00170 { get { return edStr.Inst.GetStr("Text00170"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00174 { get { return edStr.Inst.GetStr("Text00174"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00175 { get { return edStr.Inst.GetStr("Text00175"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00178 { get { return edStr.Inst.GetStr("Text00178"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00179 { get { return edStr.Inst.GetStr("Text00179"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00180 { get { return edStr.Inst.GetStr("Text00180"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00184 { get { return edStr.Inst.GetStr("Text00184"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00194 { get { return edStr.Inst.GetStr("Text00194"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00195 { get { return edStr.Inst.GetStr("Text00195"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00196 { get { return edStr.Inst.GetStr("Text00196"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00197 { get { return edStr.Inst.GetStr("Text00197"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00198 { get { return edStr.Inst.GetStr("Text00198"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00199 { get { return edStr.Inst.GetStr("Text00199"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00200 { get { return edStr.Inst.GetStr("Text00200"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00201 { get { return edStr.Inst.GetStr("Text00201"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00202 { get { return edStr.Inst.GetStr("Text00202"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00203 { get { return edStr.Inst.GetStr("Text00203"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00205 { get { return edStr.Inst.GetStr("Text00205"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00208 { get { return edStr.Inst.GetStr("Text00208"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00209 { get { return edStr.Inst.GetStr("Text00209"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00210 { get { return edStr.Inst.GetStr("Text00210"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00211 { get { return edStr.Inst.GetStr("Text00211"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00213 { get { return edStr.Inst.GetStr("Text00213"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00214 { get { return edStr.Inst.GetStr("Text00214"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00215 { get { return edStr.Inst.GetStr("Text00215"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00216 { get { return edStr.Inst.GetStr("Text00216"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00217 { get { return edStr.Inst.GetStr("Text00217"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00218 { get { return edStr.Inst.GetStr("Text00218"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00219 { get { return edStr.Inst.GetStr("Text00219"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00220 { get { return edStr.Inst.GetStr("Text00220"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00221 { get { return edStr.Inst.GetStr("Text00221"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00227 { get { return edStr.Inst.GetStr("Text00227"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00228 { get { return edStr.Inst.GetStr("Text00228"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00229 { get { return edStr.Inst.GetStr("Text00229"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00230 { get { return edStr.Inst.GetStr("Text00230"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00231 { get { return edStr.Inst.GetStr("Text00231"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00232 { get { return edStr.Inst.GetStr("Text00232"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00233 { get { return edStr.Inst.GetStr("Text00233"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00234 { get { return edStr.Inst.GetStr("Text00234"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00236 { get { return edStr.Inst.GetStr("Text00236"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00237 { get { return edStr.Inst.GetStr("Text00237"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00238 { get { return edStr.Inst.GetStr("Text00238"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00239 { get { return edStr.Inst.GetStr("Text00239"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00240 { get { return edStr.Inst.GetStr("Text00240"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00241 { get { return edStr.Inst.GetStr("Text00241"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00242 { get { return edStr.Inst.GetStr("Text00242"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00243 { get { return edStr.Inst.GetStr("Text00243"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00244 { get { return edStr.Inst.GetStr("Text00244"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00245 { get { return edStr.Inst.GetStr("Text00245"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00246 { get { return edStr.Inst.GetStr("Text00246"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00247 { get { return edStr.Inst.GetStr("Text00247"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00248 { get { return edStr.Inst.GetStr("Text00248"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00249 { get { return edStr.Inst.GetStr("Text00249"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00251 { get { return edStr.Inst.GetStr("Text00251"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00252 { get { return edStr.Inst.GetStr("Text00252"); } }

	/// <summary>
	/// The same pattern continues unchanged through this later range. Adding an entry means
	/// repeating the attribute line and a getter whose key literal equals the new property name.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00291 { get { return edStr.Inst.GetStr("Text00291"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00294 { get { return edStr.Inst.GetStr("Text00294"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00295 { get { return edStr.Inst.GetStr("Text00295"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00297 { get { return edStr.Inst.GetStr("Text00297"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00298 { get { return edStr.Inst.GetStr("Text00298"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00299 { get { return edStr.Inst.GetStr("Text00299"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00300 { get { return edStr.Inst.GetStr("Text00300"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00301 { get { return edStr.Inst.GetStr("Text00301"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00302 { get { return edStr.Inst.GetStr("Text00302"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00303 { get { return edStr.Inst.GetStr("Text00303"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00304 { get { return edStr.Inst.GetStr("Text00304"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00307 { get { return edStr.Inst.GetStr("Text00307"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00308 { get { return edStr.Inst.GetStr("Text00308"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00309 { get { return edStr.Inst.GetStr("Text00309"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00310 { get { return edStr.Inst.GetStr("Text00310"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00311 { get { return edStr.Inst.GetStr("Text00311"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00320 { get { return edStr.Inst.GetStr("Text00320"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00322 { get { return edStr.Inst.GetStr("Text00322"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00323 { get { return edStr.Inst.GetStr("Text00323"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00329 { get { return edStr.Inst.GetStr("Text00329"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00330 { get { return edStr.Inst.GetStr("Text00330"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00331 { get { return edStr.Inst.GetStr("Text00331"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00332 { get { return edStr.Inst.GetStr("Text00332"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00333 { get { return edStr.Inst.GetStr("Text00333"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00334 { get { return edStr.Inst.GetStr("Text00334"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00335 { get { return edStr.Inst.GetStr("Text00335"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00336 { get { return edStr.Inst.GetStr("Text00336"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00337 { get { return edStr.Inst.GetStr("Text00337"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00338 { get { return edStr.Inst.GetStr("Text00338"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00339 { get { return edStr.Inst.GetStr("Text00339"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00340 { get { return edStr.Inst.GetStr("Text00340"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00341 { get { return edStr.Inst.GetStr("Text00341"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00342 { get { return edStr.Inst.GetStr("Text00342"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00343 { get { return edStr.Inst.GetStr("Text00343"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00344 { get { return edStr.Inst.GetStr("Text00344"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00345 { get { return edStr.Inst.GetStr("Text00345"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00346 { get { return edStr.Inst.GetStr("Text00346"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00347 { get { return edStr.Inst.GetStr("Text00347"); } }

	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00348 { get { return edStr.Inst.GetStr("Text00348"); } }

	/// <summary>
	/// This is the last entry in this part of the class. Any property added after it follows the
	/// same getter pattern and the same attribute arguments as those above.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Example = "", Inline = false, Note = "")]
	public static string Text00349 { get { return edStr.Inst.GetStr("Text00349"); } }
}
