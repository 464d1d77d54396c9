-- Stage 1101 (chapter 1, The Ford), a player of the law.

function start_battle()
	return talk({
		{ "Aldric", "card1001", RIGHT, "Raiders at the ford! Hold the line until the bells ring." },
		{ "hero", "", LEFT, "By the Law, none of them crosses this river." },
	}, scene.start_battle)
end

function zone_01()
	return talk({
		{ "Aldric", "card1001", RIGHT, "More of them in the reeds. Stay together!" },
	}, scene.resume)
end

function win()
	return talk({
		{ "hero", "", LEFT, "The ford is ours. Tend the wounded." },
		{ "Aldric", "card1001", RIGHT, "They will be back, and with more than torches." },
	}, scene.win)
end
