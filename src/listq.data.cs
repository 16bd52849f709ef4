public partial class listq
{
	/// <summary>
	/// Fills listqs with the whole bank: 40 questions, ten for each cat from 0 to 3, in that order.
	/// Each entry gives the category, the question, a second question or an empty string, the
	/// answers joined by '$', the 1-based good answer numbers joined by ',' in ascending order, the
	/// explanation and an image path. gametests checks the count per category and the order and
	/// range of the good numbers.
	/// </summary>
	void setuplistq()
	{
		// Image path shared by 35 of the 40 entries. The other five each name their own path under
		// imgquestion.
		string logo = "imgquestion/null";
		// Four answers for the two-part questions, which are the only entries with a non-empty
		// second question. Answers 1 and 2 answer question and 3 and 4 answer question2, so goodr
		// holds one number from each pair: "1,4" means yes to the first and no to the second, and
		// "2,3" the reverse. gametests checks on category 0 that each pair stays in its own rows.
		string ouinon = "Oui$Non$Oui$Non";
		// Answer counts run from two to four, matching the four answer objects the example scene
		// builds. Single questions may also have several good answers, such as "1,3" for the
		// roadworks signs. Commas may appear inside an answer, as in "0,2 g/l", because the tests
		// split answers on '$' and goodr on ','. An entry whose good numbers were out of order or
		// above its answer count would fail the bank test.
		listqs = new listquestion[]
		{
			new listquestion(0, "Ce panneau impose :", "", "L'arrêt$De céder le passage$De ralentir", "1", "Au stop, l'arrêt est obligatoire.", "imgquestion/stop"),
			new listquestion(0, "Un feu orange fixe m'impose de :", "", "M'arrêter sauf danger$Accélérer$Klaxonner", "1", "Le feu orange impose l'arrêt, sauf si c'est dangereux.", logo),
			new listquestion(0, "Une ligne continue :", "", "Ne se franchit pas$Se franchit pour dépasser", "1", "Une ligne continue ne se franchit ni ne se chevauche.", logo),
			new listquestion(0, "Ce panneau interdit le stationnement ?", "Il interdit l'arrêt ?", ouinon, "1,4", "Un seul trait : le stationnement est interdit, pas l'arrêt.", "imgquestion/stationnement"),
			new listquestion(0, "Un panneau triangulaire indique :", "", "Un danger$Une obligation", "1", "Les panneaux de danger sont triangulaires.", logo),
			new listquestion(0, "Un panneau rond à fond bleu indique :", "", "Une obligation$Une interdiction$Une direction", "1", "Rond et bleu : c'est une obligation.", logo),
			new listquestion(0, "Les panneaux de travaux sont :", "", "Jaunes$Bleus$Temporaires$Définitifs", "1,3", "La signalisation temporaire est jaune.", logo),
			new listquestion(0, "Un feu vert me permet de passer :", "", "Si le carrefour est dégagé$Toujours$Sans regarder", "1", "Je ne m'engage pas si je risque de bloquer le carrefour.", logo),
			new listquestion(0, "Une flèche de rabattement annonce :", "", "Une ligne continue$Un virage$Une sortie", "1", "Je dois me rabattre avant la ligne continue.", logo),
			new listquestion(0, "Un feu jaune clignotant m'indique :", "", "Un danger$Un arrêt obligatoire", "1", "Je passe avec prudence.", logo),
			new listquestion(1, "Sans panneau, je cède le passage :", "", "À droite$À gauche", "1", "C'est la priorité à droite.", logo),
			new listquestion(1, "Je dépasse par la droite un véhicule qui tourne à gauche ?", "Je le dépasse par la gauche ?", ouinon, "1,4", "Un véhicule qui tourne à gauche se dépasse par la droite.", logo),
			new listquestion(1, "Au giratoire, la priorité est :", "", "À ceux qui sont engagés$À ceux qui entrent", "1", "En entrant, je cède le passage.", logo),
			new listquestion(1, "Sont prioritaires :", "", "Les pompiers$La police$Les taxis$Les bus", "1,2", "Les véhicules d'intérêt général prioritaires.", logo),
			new listquestion(1, "Sur autoroute par temps sec, je roule au plus à :", "", "130 km/h$110 km/h$90 km/h", "1", "130 km/h, 110 km/h s'il pleut.", logo),
			new listquestion(1, "Sur autoroute sous la pluie, je roule au plus à :", "", "130 km/h$110 km/h$90 km/h", "2", "La pluie abaisse la limite à 110 km/h.", logo),
			new listquestion(1, "En ville, la vitesse est limitée à :", "", "50 km/h$70 km/h$90 km/h", "1", "En agglomération : 50 km/h.", "imgquestion/ville"),
			new listquestion(1, "Pour tourner à gauche, je me place :", "", "Près de l'axe$À droite", "1", "Je serre à gauche avant de tourner.", logo),
			new listquestion(1, "Un piéton engagé sur le passage :", "", "Est prioritaire$Doit m'attendre", "1", "Je laisse passer le piéton engagé.", logo),
			new listquestion(1, "Au carrefour, le tramway est :", "", "Prioritaire$Non prioritaire", "1", "Le tramway est prioritaire, sauf signalisation.", logo),
			new listquestion(2, "Un jeune conducteur peut avoir au plus :", "", "0,2 g/l$0,5 g/l$0,8 g/l", "1", "0,2 g/l pendant le permis probatoire.", "imgquestion/alcool"),
			new listquestion(2, "Un conducteur confirmé peut avoir au plus :", "", "0,2 g/l$0,5 g/l$0,8 g/l", "2", "0,5 g/l d'alcool dans le sang.", logo),
			new listquestion(2, "Sont des signes de fatigue :", "", "Les bâillements$Les yeux qui piquent$L'envie de chanter$La faim", "1,2", "Dès les premiers signes, je m'arrête.", logo),
			new listquestion(2, "Je téléphone en main en roulant ?", "Je téléphone garé sur un parking ?", ouinon, "2,3", "Le téléphone tenu en main est interdit en circulation.", logo),
			new listquestion(2, "Je fais une pause toutes les :", "", "2 heures$4 heures$6 heures", "1", "Une pause toutes les deux heures.", logo),
			new listquestion(2, "Le cannabis :", "", "Allonge le temps de réaction$N'a aucun effet", "1", "Le cannabis trouble la vigilance.", logo),
			new listquestion(2, "Avec le véhicule devant moi, je garde au moins :", "", "2 secondes$1 seconde", "1", "Deux secondes, soit deux traits.", logo),
			new listquestion(2, "Un médicament au pictogramme rouge :", "", "Interdit de conduire$Est sans danger", "1", "Niveau 3 : ne pas conduire.", logo),
			new listquestion(2, "Mon temps de réaction est d'environ :", "", "1 seconde$3 secondes$5 secondes", "1", "Environ une seconde, plus si je suis fatigué.", logo),
			new listquestion(2, "Le permis probatoire dure :", "", "3 ans$1 an$5 ans", "1", "Trois ans, deux avec la conduite accompagnée.", logo),
			new listquestion(3, "La ceinture est obligatoire :", "", "À l'avant$À l'arrière$Sur autoroute seulement", "1,2", "Elle est obligatoire à toutes les places.", logo),
			new listquestion(3, "Un enfant de moins de 10 ans voyage :", "", "Dans un siège adapté$Sur les genoux", "1", "Un siège adapté à son poids.", logo),
			new listquestion(3, "En panne, je mets le gilet avant de sortir ?", "Je pose le triangle avant le gilet ?", ouinon, "1,4", "Le gilet d'abord, puis le triangle.", "imgquestion/gilet"),
			new listquestion(3, "Les feux de croisement s'allument :", "", "La nuit$Sous la pluie$En plein soleil", "1,2", "Dès que la visibilité baisse.", logo),
			new listquestion(3, "Pour moins consommer, je :", "", "Roule en souplesse$Accélère fort$Vérifie mes pneus", "1,3", "Conduite souple et pneus bien gonflés.", logo),
			new listquestion(3, "Un pneu doit avoir au moins :", "", "1,6 mm de sculpture$0,5 mm$3 cm", "1", "1,6 mm au minimum.", logo),
			new listquestion(3, "Après un accident, je dois d'abord :", "", "Protéger$Alerter$Secourir", "1", "Protéger, alerter, secourir.", logo),
			new listquestion(3, "Le numéro d'urgence européen est le :", "", "112$113$114$115", "1", "Le 112 marche partout en Europe.", logo),
			new listquestion(3, "Avec un siège bébé dos à la route à l'avant :", "", "Je coupe l'airbag$Je ne change rien", "1", "L'airbag frontal doit être désactivé.", logo),
			new listquestion(3, "Les feux de brouillard arrière s'utilisent :", "", "Par brouillard$Sous la pluie$Par chute de neige", "1,3", "Brouillard ou neige, jamais pour la pluie.", logo)
		};
	}
}
