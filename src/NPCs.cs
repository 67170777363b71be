using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs a queue of dialogue lines per NPC; Rodney speaks first, then Rosa, each panel closing once
/// its list is read through and cleared.
/// </summary>
public class NPCs : MonoBehaviour
{

	public GameObject painelRodney;
	public Text textoRodney;
	public Text textoRosa;
	public GameObject painelRosa;

	private ArrayList falasNPCRodney = new ArrayList();
	private ArrayList falasNPCRosa = new ArrayList();

	/// <summary>
	/// Starts true so Rodney's panel shows on the first frame; Rosa opens only after Rodney's list
	/// is emptied.
	/// </summary>
	private bool painelRodneyAtivado = true;
	private bool painelRosaAtivado;

	private int indiceTextoRodney = 0;
	private int indiceTextoRosa = 0;

	// Start is called before the first frame update
	void Start()
	{

		FalasIniciaisRodney();
		FalasIniciaisRosa();

		// Rosa's panel is hidden at start because Rodney's dialogue runs first.
		painelRosa.SetActive(false);

	}

	// Update is called once per frame
	void Update()
	{

		//validação de paineis, falas e interação com o jogador

		AtivarPaineis();

		if (VerificarPaineisAtivos())
		{

			// Rodney takes priority, so only one panel's text is driven per frame.
			if (painelRodneyAtivado)
			{
				FalarRodney();

			}
			else if (painelRosaAtivado)
			{
				FalarRosa();
			}

			// Tab advances the line; the index may reach Count, which the Falar methods treat as
			// the end of the dialogue on the next frame.
			if (Input.GetKeyUp(KeyCode.Tab))
			{
				if (painelRodneyAtivado)
				{
					indiceTextoRodney = indiceTextoRodney + 1;
				}
				else if (painelRosaAtivado)
				{
					indiceTextoRosa = indiceTextoRosa + 1;
				}

			}

		}

	}

	public bool VerificarPaineisAtivos()
	{
		//valida se o painel do NPC Rosa ou do Rodney está ativo
		//retorna verdadeiro caso esteja ativo

		return painelRosaAtivado || painelRodneyAtivado;
	}


	/// <summary>
	/// Once both panels are closed, the first non-empty list reopens its panel, so adding lines
	/// later (FalasFinaisRosa, FalasDeErroRosa) restarts that dialogue automatically.
	/// </summary>
	public void AtivarPaineis()
	{
		//valida para que apenas 1 painel esteja aberto por vez
		//e inicia o dialogo com Rodney caso exista alguma lista de falas
		//do Rodney (nesse primeiro momento). Caso nao tenha, inicia o dialogo com Rosa.

		if (!painelRosaAtivado && !painelRodneyAtivado)
		{
			if (falasNPCRodney.Count > 0)
			{
				painelRodneyAtivado = true;
			}
			else if (falasNPCRosa.Count > 0)
			{
				painelRosaAtivado = true;
			}
		}
	}

	public void FalarRosa()
	{
		//controla o painel da Rosa e indice das falas dentro do array de falas da Rosa

		if (indiceTextoRosa == falasNPCRosa.Count)
		{
			painelRosaAtivado = false;
			LimparFalas(falasNPCRosa);
			indiceTextoRosa = 0;
		}

		if (painelRosaAtivado)
		{
			painelRosa.SetActive(true);
			// Safe only while the index is below Count; the reset above must run first or this
			// would read past the end.
			textoRosa.text = falasNPCRosa[indiceTextoRosa].ToString();
		}
		else
		{
			painelRosa.SetActive(false);
		}

	}

	public void FalarRodney()
	{
		//controla o painel do Rodney e indice das falas dentro do array de falas da Rodney

		if (indiceTextoRodney == falasNPCRodney.Count)
		{
			painelRodneyAtivado = false;
			LimparFalas(falasNPCRodney);
			indiceTextoRodney = 0;
		}

		if (painelRodneyAtivado)
		{
			painelRodney.SetActive(true);
			textoRodney.text = falasNPCRodney[indiceTextoRodney].ToString();

		}
		else
		{
			painelRodney.SetActive(false);
		}

	}

	public void LimparFalas(ArrayList falas)
	{
		//apaga todas as falas do NPC que foi passado no parametro
		//levará em consideração se é a Rosa ou Rodney

		falas.Clear();
		
	}

	public void FalasIniciaisRodney()
	{
		//primeiro diálogo do Rodney - Investigator

		falasNPCRodney.Add("Que bom que você chegou! Estava te esperando!");
		falasNPCRodney.Add("Sou o policial Rodney  e estava por perto quando recebi o chamado deste caso.");
		falasNPCRodney.Add("O nome da vítma é Daniela Fernandes,  29 anos  e quem encontrou o corpo e notificou a polícia foi Amanda, uma amiga.");
		falasNPCRodney.Add("Para saber como se mover ou interagir com o ambiente, aperte  a tecla do menu (M) e clique na aba 'Comandos'.");
		falasNPCRodney.Add("Se desejar saber mais sobre o caso, entre no menu (M) novamente e clique na aba 'O Crime'.");
		falasNPCRodney.Add("Tenha um bom trabalho! Nos encontramos novamente quando as evidencias forem analisadas.");

	}

	public void FalasIniciaisRosa()
	{
		//primeiro diálogo da Rosa - Laboratorista

		falasNPCRosa.Add("Olá, meu nome é Rosa, sou responsável pelo laboratório de análises genéticas e moleculares. Irei te auxiliar na coleta dos materiais.");
		falasNPCRosa.Add("Alguns objetos já foram coletados para a análise criminal mas preciso que você colete as evidências que contenham material biológico para serem analisadas no laboratório.");
		falasNPCRosa.Add("A medida que você coletar as evidências, aquelas que realmente contém material suficiente para análise, aparecerão nos ícones na barra superior com a indicação verde.");
		falasNPCRosa.Add("Na barra lateral, a direita, irão aparecer os demais itens que você coletar, porém eles não serão úteis para a análise em questão.");
		falasNPCRosa.Add("Nós só poderemos seguir a diante quando toda barra superior estiver completa.");
		falasNPCRosa.Add("Caso você tenha dúvidas de quais materiais coletar vá até o menu (M) na aba 'Dicas'.");
		falasNPCRosa.Add("Para saber quais os objetos, de uma forma geral, podem ser coletados, basta passar o cursor (no centro da tela) sobre eles.");
		falasNPCRosa.Add("Se for possível coletá-lo, um ícone com seu nome e a forma de coleta aparecerão na tela.");
		falasNPCRosa.Add("Agora é com você! Bom trabalho!");

	}

	/// <summary>
	/// Appends to Rosa's list; if her panel is closed, AtivarPaineis opens it on the next Update.
	/// </summary>
	public void FalasFinaisRosa()
	{
		//segundo e último diálogo da Rosa - Laboratorista
		//ao conseguir coletar todos os materiais necessários - falas endereçadas ao jogador

		falasNPCRosa.Add("Parabéns, pelo visto você coletou todos os ítens necessários.");
		falasNPCRosa.Add("Vou levar estas amostras ao laboratório e prepará-las para nossa análise. Nos encontramos lá. (Aperte 'F2' para ir ao laboratório)");

	}

	public void FalasDeErroRosa()
	{

		//falas caso o jogador tente passar de fase sem ter coletado
		//todos matérias necessários, faltando algum material de suspeito,
		//vítima ou local o jogador terá avisos auxiliando-o.

		falasNPCRosa.Add("Pelo visto você está coletando alguns ítens que não contém material biológico suficiente.");
		falasNPCRosa.Add("Não esqueça de consultar o menu (M) 'dicas'. Preparei um material bem completo para você");

	}
}
