-- Stage 1101 (chapter 1, The Ford), a player of chaos.

function start_battle()
	return talk({
		{ "Brom", "card1003", RIGHT, "The keep's soldiers hold the ford. Smash through them!" },
		{ "hero", "", LEFT, "Chaos answers to no river and no wall." },
	}, scene.start_battle)
end

function zone_01()
	return talk({
		{ "Brom", "card1003", RIGHT, "They hide in the reeds like frogs. Burn them out!" },
	}, scene.resume)
end

function win()
	return talk({
		{ "hero", "", LEFT, "The ford is open. On to the mill." },
		{ "Brom", "card1003", RIGHT, "Ha! Let the border keeps hear us coming." },
	}, scene.win)
end
