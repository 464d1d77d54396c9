/*
 * Provides read-only static string properties on the partial class MLString. Each one fetches one
 * display text by calling GetStr on the object returned by edStr.Inst, using a key equal to the
 * property's own name. Nothing is kept between calls, so every read repeats the lookup and returns
 * whatever that lookup gives at that moment. Each property carries an MLAttribute whose Note holds
 * an English sample of the text. Many samples are short fragments with leading or trailing spaces.
 * The properties share no state here and need no particular call order.
 */
using System.Collections;
using System.Collections.Generic;

public partial class MLString
{
	/// <summary>
	/// Every MLAttribute in this file sets Languages to All, Inline to false and Example to an
	/// empty string, so Note is the only field that varies. The Note is metadata on the attribute
	/// and is never returned by the getter. Callers receive what GetStr yields for the key, which
	/// need not match this sample.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Win in Battle of the Species Mode.")]
	public static string Text00350
	{
		// The property has only a getter, so callers cannot assign a replacement text. The one
		// available operation is the lookup below, and it runs again on every read.
		get
		{
			// The key literal must match the property name character for character. If the
			// property is renamed and the literal is not, reads keep going to the old key. The key
			// is a plain string rather than nameof(Text00350), so the compiler will not flag such
			// a mismatch. The same rule holds for every getter in this file.
			return edStr.Inst.GetStr("Text00350");
		}
	}

	/// <summary>
	/// Text00351 and Text00352 share the Note "Damage" but look up different keys, so each can
	/// return different text. Pointing both at one key would make them read the same entry.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Damage")]
	public static string Text00351
	{
		get
		{
			// The lookup is the same as in Text00350; only the key differs. No result is stored,
			// so two reads may differ if the lookup's source changes between them.
			return edStr.Inst.GetStr("Text00351");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Damage")]
	public static string Text00352
	{
		get
		{
			return edStr.Inst.GetStr("Text00352");
		}
	}

	/// <summary>
	/// Mana Cost is looked up under its own key, like the stat names around it, with no formatting
	/// added by the getter.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Mana Cost")]
	public static string Text00356
	{
		get
		{
			return edStr.Inst.GetStr("Text00356");
		}
	}

	/// <summary>
	/// Text00358 and Text00359 both carry the Note "Defense" yet read separate keys. Changing one
	/// entry's text leaves the other unchanged.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Defense")]
	public static string Text00358
	{
		get
		{
			return edStr.Inst.GetStr("Text00358");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Defense")]
	public static string Text00359
	{
		get
		{
			return edStr.Inst.GetStr("Text00359");
		}
	}

	/// <summary>
	/// The same Note "Critical" appears again on Text00496. The two properties are independent
	/// lookups, so which one a caller reads decides which entry's text is shown.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Critical")]
	public static string Text00360
	{
		get
		{
			return edStr.Inst.GetStr("Text00360");
		}
	}

	/// <summary>
	/// Text00362 and Text00363 share the Note "Evasion" with distinct keys, the same pattern as the
	/// Defense pair above.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Evasion")]
	public static string Text00362
	{
		get
		{
			return edStr.Inst.GetStr("Text00362");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Evasion")]
	public static string Text00363
	{
		get
		{
			return edStr.Inst.GetStr("Text00363");
		}
	}

	/// <summary>
	/// Text00373 and Text00374 repeat the pattern for "Accuracy". Both still go through GetStr
	/// separately on each read.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Accuracy")]
	public static string Text00373
	{
		get
		{
			return edStr.Inst.GetStr("Text00373");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Accuracy")]
	public static string Text00374
	{
		get
		{
			return edStr.Inst.GetStr("Text00374");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Cooldown")]
	public static string Text00375
	{
		get
		{
			return edStr.Inst.GetStr("Text00375");
		}
	}

	/// <summary>
	/// Self, Enemy, Enemies and Targeting are four separate keys. The singular and plural of enemy
	/// are distinct entries, so a caller must pick the property that fits the count, because
	/// nothing here changes the form.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Self")]
	public static string Text00376
	{
		get
		{
			return edStr.Inst.GetStr("Text00376");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Enemy")]
	public static string Text00377
	{
		get
		{
			return edStr.Inst.GetStr("Text00377");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Enemies")]
	public static string Text00378
	{
		get
		{
			return edStr.Inst.GetStr("Text00378");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Targeting")]
	public static string Text00379
	{
		get
		{
			return edStr.Inst.GetStr("Text00379");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Speed")]
	public static string Text00380
	{
		get
		{
			return edStr.Inst.GetStr("Text00380");
		}
	}

	/// <summary>
	/// Text00391, Text00393 and Text00394 all have the Note "base on Attack" but three different
	/// keys. Each returns its own entry.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "base on Attack")]
	public static string Text00391
	{
		get
		{
			return edStr.Inst.GetStr("Text00391");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "base on Attack")]
	public static string Text00393
	{
		get
		{
			return edStr.Inst.GetStr("Text00393");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "base on Attack")]
	public static string Text00394
	{
		get
		{
			return edStr.Inst.GetStr("Text00394");
		}
	}

	/// <summary>
	/// This Note begins with "+ " and ends with a space. The getter returns the looked-up text
	/// exactly as GetStr gives it, with no trimming and no added space.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "+ base on creature's ")]
	public static string Text00395
	{
		get
		{
			return edStr.Inst.GetStr("Text00395");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "+ times base on creature's ")]
	public static string Text00396
	{
		get
		{
			return edStr.Inst.GetStr("Text00396");
		}
	}

    /// <summary>
    /// The sample " and up" starts with a space. Any spacing in the returned text has to come from
    /// the entry itself, because this property adds none.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = " and up")]
    public static string Text00397
    {
        get
        {
            return edStr.Inst.GetStr("Text00397");
        }
    }

    /// <summary>
    /// Text00405 and Text00505 have identical Notes, "% for every " with a trailing space.
    /// Text00408 differs only by lacking that trailing space. Each of the three reads its own key.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "% for every ")]
	public static string Text00405
	{
		get
		{
			return edStr.Inst.GetStr("Text00405");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "for every ")]
	public static string Text00406
	{
		get
		{
			return edStr.Inst.GetStr("Text00406");
		}
	}

	/// <summary>
	/// Text00407 ("% of base on ") and Text00409 ("% of base on") differ only by the trailing space
	/// in their samples. They are still separate lookups.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "% of base on ")]
	public static string Text00407
	{
		get
		{
			return edStr.Inst.GetStr("Text00407");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "% for every")]
	public static string Text00408
	{
		get
		{
			return edStr.Inst.GetStr("Text00408");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "% of base on")]
	public static string Text00409
	{
		get
		{
			return edStr.Inst.GetStr("Text00409");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "when the creature's ")]
	public static string Text00410
	{
		get
		{
			return edStr.Inst.GetStr("Text00410");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "is set to")]
	public static string Text00411
	{
		get
		{
			return edStr.Inst.GetStr("Text00411");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = " but")]
	public static string Text00414
	{
		get
		{
			return edStr.Inst.GetStr("Text00414");
		}
	}

	/// <summary>
	/// The sample is just ")". The property returns whatever single fragment the entry holds, and
	/// the caller decides where it goes.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = ")")]
	public static string Text00417
	{
		get
		{
			return edStr.Inst.GetStr("Text00417");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = " and")]
	public static string Text00418
	{
		get
		{
			return edStr.Inst.GetStr("Text00418");
		}
	}

    [MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "When there is a ")]
	public static string Text00420
	{
		get
		{
			return edStr.Inst.GetStr("Text00420");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = " in enemy's formation,")]
	public static string Text00421
	{
		get
		{
			return edStr.Inst.GetStr("Text00421");
		}
	}

	/// <summary>
	/// Text00422, Text00423 and Text00424 are samples for "up", "down" and "both up and down", each
	/// ending in "+". They are three keys, so a caller picks one based on its own case.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = " in up +")]
	public static string Text00422
	{
		get
		{
			return edStr.Inst.GetStr("Text00422");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = " in down +")]
	public static string Text00423
	{
		get
		{
			return edStr.Inst.GetStr("Text00423");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = " in both up and down +")]
	public static string Text00424
	{
		get
		{
			return edStr.Inst.GetStr("Text00424");
		}
	}

	/// <summary>
	/// "Base Attack" here is its own key, separate from the fragments that mention Base Attack
	/// inside longer samples such as Text00431 and Text00434.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Base Attack")]
	public static string Text00426
	{
		get
		{
			return edStr.Inst.GetStr("Text00426");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = " read as ")]
	public static string Text00427
	{
		get
		{
			return edStr.Inst.GetStr("Text00427");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Hit ")]
	public static string Text00429
	{
		get
		{
			return edStr.Inst.GetStr("Text00429");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = " or more times.")]
	public static string Text00430
	{
		get
		{
			return edStr.Inst.GetStr("Text00430");
		}
	}

	/// <summary>
	/// This sample contains the number 0.2. That figure exists only in the text entry; no code in
	/// this file computes or inserts it, so changing the text does not change any value.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Bonus 0.2 times Base Attack damage for ")]
	public static string Text00431
	{
		get
		{
			return edStr.Inst.GetStr("Text00431");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Bonus ")]
	public static string Text00432
	{
		get
		{
			return edStr.Inst.GetStr("Text00432");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = " % for every ")]
	public static string Text00433
	{
		get
		{
			return edStr.Inst.GetStr("Text00433");
		}
	}

	/// <summary>
	/// The sample " % of Base Attack for every " has spaces at both ends. The getter keeps them
	/// exactly as the entry holds them.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = " % of Base Attack for every ")]
	public static string Text00434
	{
		get
		{
			return edStr.Inst.GetStr("Text00434");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Bonus")]
	public static string Text00435
	{
		get
		{
			return edStr.Inst.GetStr("Text00435");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = " for every ")]
	public static string Text00436
	{
		get
		{
			return edStr.Inst.GetStr("Text00436");
		}
	}


	/// <summary>
	/// " will set " and " to set " in Text00473 are separate keys with similar samples. Each getter
	/// returns only its own entry.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = " will set ")]
	public static string Text00439
	{
		get
		{
			return edStr.Inst.GetStr("Text00439");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = " are in up +")]
	public static string Text00444
	{
		get
		{
			return edStr.Inst.GetStr("Text00444");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = " are in down +")]
	public static string Text00445
	{
		get
		{
			return edStr.Inst.GetStr("Text00445");
		}
	}

    /// <summary>
    /// The sample " be " is a bare word with spaces on both sides. The getter returns it unchanged
    /// whenever it is read.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = " be ")]
	public static string Text00448
	{
		get
		{
			return edStr.Inst.GetStr("Text00448");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Further ")]
	public static string Text00449
	{
		get
		{
			return edStr.Inst.GetStr("Text00449");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = " can also ")]
	public static string Text00450
	{
		get
		{
			return edStr.Inst.GetStr("Text00450");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "they")]
	public static string Text00451
	{
		get
		{
			return edStr.Inst.GetStr("Text00451");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = " on death")]
	public static string Text00452
	{
		get
		{
			return edStr.Inst.GetStr("Text00452");
		}
	}

	/// <summary>
	/// Text00453 through Text00470 have Notes that read as short titles. Each title is a separate
	/// key with the same lookup, so adding a new title means adding another property of this same
	/// shape with a matching key literal.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Coward")]
	public static string Text00453
	{
		get
		{
			return edStr.Inst.GetStr("Text00453");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Bravery")]
	public static string Text00454
	{
		get
		{
			return edStr.Inst.GetStr("Text00454");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Adaptation")]
	public static string Text00455
	{
		get
		{
			return edStr.Inst.GetStr("Text00455");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Raging Spirits")]
	public static string Text00456
	{
		get
		{
			return edStr.Inst.GetStr("Text00456");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Desperate Attacks")]
	public static string Text00457
	{
		get
		{
			return edStr.Inst.GetStr("Text00457");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Flutters Swiftly")]
	public static string Text00458
	{
		get
		{
			return edStr.Inst.GetStr("Text00458");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Beauty Ideology")]
	public static string Text00459
	{
		get
		{
			return edStr.Inst.GetStr("Text00459");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Counter Strike")]
	public static string Text00460
	{
		get
		{
			return edStr.Inst.GetStr("Text00460");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Hurrying Spirit")]
	public static string Text00461
	{
		get
		{
			return edStr.Inst.GetStr("Text00461");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "I'm Fine")]
	public static string Text00462
	{
		get
		{
			return edStr.Inst.GetStr("Text00462");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Lefty Style")]
	public static string Text00463
	{
		get
		{
			return edStr.Inst.GetStr("Text00463");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Mama's Boy")]
	public static string Text00464
	{
		get
		{
			return edStr.Inst.GetStr("Text00464");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Unrelenting")]
	public static string Text00465
	{
		get
		{
			return edStr.Inst.GetStr("Text00465");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Boomerang Shell")]
	public static string Text00466
	{
		get
		{
			return edStr.Inst.GetStr("Text00466");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Machine Cabinet")]
	public static string Text00467
	{
		get
		{
			return edStr.Inst.GetStr("Text00467");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Slippery Shell")]
	public static string Text00468
	{
		get
		{
			return edStr.Inst.GetStr("Text00468");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "With pride")]
	public static string Text00469
	{
		get
		{
			return edStr.Inst.GetStr("Text00469");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Win Back")]
	public static string Text00470
	{
		get
		{
			return edStr.Inst.GetStr("Text00470");
		}
	}

	/// <summary>
	/// "From formation." ends with a period in its sample. Any punctuation in the result comes from
	/// the entry, not from this code.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "From formation.")]
	public static string Text00471
	{
		get
		{
			return edStr.Inst.GetStr("Text00471");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Charge")]
	public static string Text00472
	{
		get
		{
			return edStr.Inst.GetStr("Text00472");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = " to set ")]
	public static string Text00473
	{
		get
		{
			return edStr.Inst.GetStr("Text00473");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Effect is ")]
	public static string Text00474
	{
		get
		{
			return edStr.Inst.GetStr("Text00474");
		}
	}

	/// <summary>
	/// Text00475 ("is set up for") and Text00481 ("is set up for ") differ only in the trailing
	/// space of their samples. They read separate keys.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "is set up for")]
	public static string Text00475
	{
		get
		{
			return edStr.Inst.GetStr("Text00475");
		}
	}

	/// <summary>
	/// Text00477, Text00511 and Text00541 all have the sample "+ ". Text00498 and Text00540 have
	/// "+" with no space. These are five separate lookups, even though they carry two samples
	/// between them.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "+ ")]
	public static string Text00477
	{
		get
		{
			return edStr.Inst.GetStr("Text00477");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "is set up for ")]
	public static string Text00481
	{
		get
		{
			return edStr.Inst.GetStr("Text00481");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = " or less")]
	public static string Text00483
	{
		get
		{
			return edStr.Inst.GetStr("Text00483");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "When there is ")]
	public static string Text00484
	{
		get
		{
			return edStr.Inst.GetStr("Text00484");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = " in ")]
	public static string Text00485
	{
		get
		{
			return edStr.Inst.GetStr("Text00485");
		}
	}

	/// <summary>
	/// Text00486 ("up") and Text00488 ("down") are separate keys from the longer " in up +" and "
	/// in down +" fragments. A caller building a phrase chooses among them.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "up")]
	public static string Text00486
	{
		get
		{
			return edStr.Inst.GetStr("Text00486");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = " or more times")]
	public static string Text00487
	{
		get
		{
			return edStr.Inst.GetStr("Text00487");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "down")]
	public static string Text00488
	{
		get
		{
			return edStr.Inst.GetStr("Text00488");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Backbone to Backbone")]
	public static string Text00489
	{
		get
		{
			return edStr.Inst.GetStr("Text00489");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Quick Recovery")]
	public static string Text00490
	{
		get
		{
			return edStr.Inst.GetStr("Text00490");
		}
	}

	/// <summary>
	/// The samples of Text00493 and Text00494 read as one sentence split across two keys, with the
	/// first ending in ", ". Each getter still returns only its own part.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Target lock, your turn take away 2 mana, ")]
	public static string Text00493
	{
		get
		{
			return edStr.Inst.GetStr("Text00493");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "speed +1, able to call reinforcements.")]
	public static string Text00494
	{
		get
		{
			return edStr.Inst.GetStr("Text00494");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Innate bonus to Critical for ")]
	public static string Text00495
	{
		get
		{
			return edStr.Inst.GetStr("Text00495");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Critical")]
	public static string Text00496
	{
		get
		{
			return edStr.Inst.GetStr("Text00496");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = " Damage")]
	public static string Text00497
	{
		get
		{
			return edStr.Inst.GetStr("Text00497");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "+")]
	public static string Text00498
	{
		get
		{
			return edStr.Inst.GetStr("Text00498");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Effect does not Stack")]
	public static string Text00499
	{
		get
		{
			return edStr.Inst.GetStr("Text00499");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Effect removed,")]
	public static string Text00500
	{
		get
		{
			return edStr.Inst.GetStr("Text00500");
		}
	}

	/// <summary>
	/// Text00501, Text00503 and Text00506 have empty Notes, so the attribute offers no sample for
	/// them. Their getters still look up their keys in exactly the same way as the others.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "")]
	public static string Text00501
	{
		get
		{
			return edStr.Inst.GetStr("Text00501");
		}
	}

	/// <summary>
	/// The sample " spirit effect" starts with a space. The returned text carries whatever spacing
	/// the entry holds.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = " spirit effect")]
	public static string Text00502
	{
		get
		{
			return edStr.Inst.GetStr("Text00502");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "")]
	public static string Text00503
	{
		get
		{
			return edStr.Inst.GetStr("Text00503");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Damage")]
	public static string Text00504
	{
		get
		{
			return edStr.Inst.GetStr("Text00504");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "% for every ")]
	public static string Text00505
	{
		get
		{
			return edStr.Inst.GetStr("Text00505");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "")]
	public static string Text00506
	{
		get
		{
			return edStr.Inst.GetStr("Text00506");
		}
	}

    [MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Will gain ")]
	public static string Text00510
	{
		get
		{
			return edStr.Inst.GetStr("Text00510");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "+ ")]
	public static string Text00511
	{
		get
		{
			return edStr.Inst.GetStr("Text00511");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "% for every time ")]
	public static string Text00512
	{
		get
		{
			return edStr.Inst.GetStr("Text00512");
		}
	}

	/// <summary>
	/// Text00512 ends with "time " and Text00513 begins with " was targeted". Both samples contain
	/// spaces at the point where they meet. Each getter still returns only its own entry.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = " was targeted by an attack or ability.")]
	public static string Text00513
	{
		get
		{
			return edStr.Inst.GetStr("Text00513");
		}
	}

	/// <summary>
	/// The samples "Bonus will reset after " and " attacks." surround a value that a caller
	/// supplies. These getters fetch only the two fragments and take no number themselves.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Bonus will reset after ")]
	public static string Text00514
	{
		get
		{
			return edStr.Inst.GetStr("Text00514");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = " attacks.")]
	public static string Text00515
	{
		get
		{
			return edStr.Inst.GetStr("Text00515");
		}
	}

	/// <summary>
	/// The figures 20% and +1 in this sample are text only. Reading Text00518 calls GetStr with
	/// "Text00518" and returns that entry, and nothing here applies those numbers.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Every 20% of Critical will add +1 Attack damage and Accuracy.")]
	public static string Text00518
	{
		get
		{
			return edStr.Inst.GetStr("Text00518");
		}
	}

	/// <summary>
	/// The limit of 5 named in this sample is part of the text. No code in this file enforces or
	/// reads it.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Effect limited to 5 stack.")]
	public static string Text00519
	{
		get
		{
			return edStr.Inst.GetStr("Text00519");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Liquid have following effects:")]
	public static string Text00523
	{
		get
		{
			return edStr.Inst.GetStr("Text00523");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "for every stack of liquid status")]
	public static string Text00524
	{
		get
		{
			return edStr.Inst.GetStr("Text00524");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Effect stacks with changes in formation")]
	public static string Text00527
	{
		get
		{
			return edStr.Inst.GetStr("Text00527");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Mighty Repel")]
	public static string Text00528
	{
		get
		{
			return edStr.Inst.GetStr("Text00528");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Rage")]
	public static string Text00530
	{
		get
		{
			return edStr.Inst.GetStr("Text00530");
		}
	}

	/// <summary>
	/// The samples for Text00531, ending in "after ", and Text00532, " steps.", bracket a count
	/// that a caller provides. The getters do not format or insert it.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Change in liquid status will add step to liquid bonuses in battle after ")]
	public static string Text00531
	{
		get
		{
			return edStr.Inst.GetStr("Text00531");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = " steps.")]
	public static string Text00532
	{
		get
		{
			return edStr.Inst.GetStr("Text00532");
		}
	}

	/// <summary>
	/// The threshold of 4 in this sample lives only in the text entry. Changing the rule elsewhere
	/// would not update this string.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "When more than 4 stacks,")]
	public static string Text00533
	{
		get
		{
			return edStr.Inst.GetStr("Text00533");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "gain Status Boost")]
	public static string Text00534
	{
		get
		{
			return edStr.Inst.GetStr("Text00534");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Ability Boost")]
	public static string Text00535
	{
		get
		{
			return edStr.Inst.GetStr("Text00535");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Change in liquid status will add following effects:")]
	public static string Text00536
	{
		get
		{
			return edStr.Inst.GetStr("Text00536");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Further Bonuses")]
	public static string Text00537
	{
		get
		{
			return edStr.Inst.GetStr("Text00537");
		}
	}

	/// <summary>
	/// "if another " ends with a space. Like the other fragments, it is returned as the entry holds
	/// it.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "if another ")]
	public static string Text00539
	{
		get
		{
			return edStr.Inst.GetStr("Text00539");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "+")]
	public static string Text00540
	{
		get
		{
			return edStr.Inst.GetStr("Text00540");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "+ ")]
	public static string Text00541
	{
		get
		{
			return edStr.Inst.GetStr("Text00541");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "time(s)")]
	public static string Text00542
	{
		get
		{
			return edStr.Inst.GetStr("Text00542");
		}
	}

	/// <summary>
	/// The sample " Bonus status for every " has spaces at both ends. It is its own key, separate
	/// from the other "for every" fragments such as Text00436.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = " Bonus status for every ")]
	public static string Text00543
	{
		get
		{
			return edStr.Inst.GetStr("Text00543");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = " in battle.")]
	public static string Text00544
	{
		get
		{
			return edStr.Inst.GetStr("Text00544");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Bonus Damage")]
	public static string Text00546
	{
		get
		{
			return edStr.Inst.GetStr("Text00546");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Bonus Accuracy")]
	public static string Text00547
	{
		get
		{
			return edStr.Inst.GetStr("Text00547");
		}
	}

	/// <summary>
	/// This longer sample is still a single key. Its full wording comes from the entry and is not
	/// assembled here.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Formation Moving Speed in and after being Faint")]
	public static string Text00548
	{
		get
		{
			return edStr.Inst.GetStr("Text00548");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Hit Chance")]
	public static string Text00549
	{
		get
		{
			return edStr.Inst.GetStr("Text00549");
		}
	}

	/// <summary>
	/// Text00566 ("Status Boost Award") and Text00574 ("Status Boosts Award") differ by one letter
	/// in their samples but use separate keys. Each getter returns only its own entry.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Status Boost Award")]
	public static string Text00566
	{
		get
		{
			return edStr.Inst.GetStr("Text00566");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Coin Booster")]
	public static string Text00568
	{
		get
		{
			return edStr.Inst.GetStr("Text00568");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "% of Self's Base on ")]
	public static string Text00569
	{
		get
		{
			return edStr.Inst.GetStr("Text00569");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Critical Strike")]
	public static string Text00570
	{
		get
		{
			return edStr.Inst.GetStr("Text00570");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Coins Awarded")]
	public static string Text00571
	{
		get
		{
			return edStr.Inst.GetStr("Text00571");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Healbility's Power")]
	public static string Text00572
	{
		get
		{
			return edStr.Inst.GetStr("Text00572");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Ability Accuracy")]
	public static string Text00573
	{
		get
		{
			return edStr.Inst.GetStr("Text00573");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Status Boosts Award")]
	public static string Text00574
	{
		get
		{
			return edStr.Inst.GetStr("Text00574");
		}
	}

	/// <summary>
	/// This sample is a complete sentence. It is fetched the same way as the fragments, with one
	/// GetStr call per read.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Disclaimer: Status effect must hit to gain the AP")]
	public static string Text00575
	{
		get
		{
			return edStr.Inst.GetStr("Text00575");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Unable to gain Status Boosts Award")]
	public static string Text00576
	{
		get
		{
			return edStr.Inst.GetStr("Text00576");
		}
	}

	/// <summary>
	/// Text00578 through Text00584 have samples that each begin with "AP". They form seven
	/// independent lookups, one per label.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "AP Damage")]
	public static string Text00578
	{
		get
		{
			return edStr.Inst.GetStr("Text00578");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "AP Defense")]
	public static string Text00579
	{
		get
		{
			return edStr.Inst.GetStr("Text00579");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "AP Accuracy")]
	public static string Text00580
	{
		get
		{
			return edStr.Inst.GetStr("Text00580");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "AP Critical")]
	public static string Text00581
	{
		get
		{
			return edStr.Inst.GetStr("Text00581");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "AP Evasion")]
	public static string Text00582
	{
		get
		{
			return edStr.Inst.GetStr("Text00582");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "AP Acceleration")]
	public static string Text00583
	{
		get
		{
			return edStr.Inst.GetStr("Text00583");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "AP Percentage")]
	public static string Text00584
	{
		get
		{
			return edStr.Inst.GetStr("Text00584");
		}
	}

	/*Status Boost Description*/

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "None")]
	public static string Text00586
	{
		// This getter and every getter below it follow the same rule: one GetStr call with the
		// property's own name as the key, and no caching.
		get
		{
			return edStr.Inst.GetStr("Text00586");
		}
	}

	/// <summary>
	/// The 23% in this sample is part of the text only. No code in this file checks damage against
	/// health.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "The attack damage by a monster can not exceed 23% of its total health.")]
	public static string Text00587
	{
		get
		{
			return edStr.Inst.GetStr("Text00587");
		}
	}

	/// <summary>
	/// Many samples from here on end in "for " followed by nothing, leaving the rest of the phrase
	/// to whoever uses the text. The getter appends nothing.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Chance of dealing a critical strike increases for ")]
	public static string Text00588
	{
		get
		{
			return edStr.Inst.GetStr("Text00588");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Become more evasive for ")]
	public static string Text00589
	{
		get
		{
			return edStr.Inst.GetStr("Text00589");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Become more accurate for ")]
	public static string Text00592
	{
		get
		{
			return edStr.Inst.GetStr("Text00592");
		}
	}

	/// <summary>
	/// "Advance to the front for " and "Retreat to the back for " in Text00594 read as a pair but
	/// use separate keys. A caller chooses one.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Advance to the front for ")]
	public static string Text00593
	{
		get
		{
			return edStr.Inst.GetStr("Text00593");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Retreat to the back for ")]
	public static string Text00594
	{
		get
		{
			return edStr.Inst.GetStr("Text00594");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Final home award Gold and Scroll for ")]
	public static string Text00595
	{
		get
		{
			return edStr.Inst.GetStr("Text00595");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Faster to move formation for ")]
	public static string Text00596
	{
		get
		{
			return edStr.Inst.GetStr("Text00596");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "increase defense for ")]
	public static string Text00597
	{
		get
		{
			return edStr.Inst.GetStr("Text00597");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Stop the enemy's attack for ")]
	public static string Text00598
	{
		get
		{
			return edStr.Inst.GetStr("Text00598");
		}
	}

	/// <summary>
	/// "Stop" in Text00598 and "Magnify" here are separate keys with parallel samples. Each returns
	/// its own entry.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Magnify the enemy's attack for ")]
	public static string Text00599
	{
		get
		{
			return edStr.Inst.GetStr("Text00599");
		}
	}

	/// <summary>
	/// Text00600 and Text00601 describe contrasting options in their samples. Both still use the
	/// same plain lookup pattern.
	/// </summary>
	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Attack multi-targets but deal less damage for ")]
	public static string Text00600
	{
		get
		{
			return edStr.Inst.GetStr("Text00600");
		}
	}

	[MLAttribute(Languages = LanguageType.All, Inline = false, Example = "", Note = "Attack focus on single target but deal more damage for ")]
	public static string Text00601
	{
		get
		{
			// This is the last lookup in the file, and its key literal must match its property
			// name Text00601 like every other one.
			return edStr.Inst.GetStr("Text00601");
		}
	}

}
