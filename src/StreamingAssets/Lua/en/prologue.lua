-- The prologue of a new player (StatePrologue): intro before the name is chosen, part_c after
-- the side (law or chaos) is chosen.

function intro()
	return talk({
		{ "Narrator", "", LEFT, "The river kingdoms have kept the peace for a hundred years." },
		{ "Narrator", "", LEFT, "Tonight the beacons on the border keeps are burning again." },
		{ "Stranger", "card1001", RIGHT, "You there, traveller. We need every blade we can find. What do they call you?" },
	})
end

function part_c()
	return talk({
		{ "hero", "", LEFT, "Then it is decided. I will stand with them." },
		{ "Aldric", "card1001", RIGHT, "Good. Take what you need from the armoury; the raiders come at dawn." },
	})
end
