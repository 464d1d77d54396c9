-- The prologue of a new player (StatePrologue): intro before the side (law or chaos) is chosen,
-- part_c after it, before the name is chosen (so there is no lead hero to speak yet).

function intro()
	return talk({
		{ "Narrator", "", LEFT, "The river kingdoms have kept the peace for a hundred years." },
		{ "Narrator", "", LEFT, "Tonight the beacons on the border keeps are burning again." },
		{ "Stranger", "card1001", RIGHT, "You there, traveller. We need every blade we can find. What do they call you?" },
	})
end

function part_c()
	return talk({
		{ "Narrator", "", LEFT, "The oath is sworn, and a new banner is raised over the keep." },
		{ "Aldric", "card1001", RIGHT, "Good. Give the quartermaster your name and take what you need; the raiders come at dawn." },
	})
end
