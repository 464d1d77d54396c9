-- The prologue of a new player (StatePrologue), in Simplified Chinese: intro before the side (law
-- or chaos) is chosen, part_c after it, before the name is chosen (so there is no lead hero to speak yet).

function intro()
	return talk({
		{ "旁白", "", LEFT, "河流诸王国已维持了百年的和平。" },
		{ "旁白", "", LEFT, "今夜，边境要塞上的烽火再次燃起。" },
		{ "陌生人", "card1001", RIGHT, "旅行者，你好。我们需要每一把能找到的剑。他们怎么称呼你？" },
	})
end

function part_c()
	return talk({
		{ "旁白", "", LEFT, "誓言已立，一面新的旗帜在要塞上升起。" },
		{ "奥尔德里克", "card1001", RIGHT, "很好。把你的名字告诉军需官，拿上你需要的东西；掠夺者黎明就到。" },
	})
end
