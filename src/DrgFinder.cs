/*
 * Builds a find-the-items round. It hides every spawn slot, shows a random set of correct and
 * wrong slots with random sprites from prefabs, and tells DrgScore how many correct ones exist.
 * Clicks come back through each slot's DrgCollider. A correct click hides that slot and lowers the
 * score, with a win when the score reaches zero, while a wrong click shows the loss text. Generate
 * runs in Start and again whenever reset is ticked in the Inspector.
 */
using UnityEngine;
using System.Collections.Generic;

public class DrgFinder : MonoBehaviour
{
	// Массив для проверки
	public List<Sprite> prefabs;
	
	// Массивы разлобранных объектов
	public List<GameObject> spawnsCurrect;
	public List<GameObject> spawnsError;
	
	public UILabel panelLabel;
	public bool reset;

	public int maxObjects = 6;
	public int minCurrent = 1;
	public int maxCurrent = 3;	
	
	void Start () 
	{
		Generate();		
	}	
	void Update ()
	{
		if (reset)
		{
			reset = false;
			Generate();
		}
	}
	
	// Разлабираем заявку
	private void Generate()
	{
		// Задаем подписку
		foreach (GameObject go in spawnsCurrect)
		{
			// Removing before adding keeps one subscription per slot when Generate runs again.
			go.GetComponent<DrgCollider>().OnClickEvent -= OnClickCurrent;
			go.GetComponent<DrgCollider>().OnClickEvent += OnClickCurrent;
		}
		foreach (GameObject go in spawnsError)
		{
			go.GetComponent<DrgCollider>().OnClickEvent -= OnClickError;
			go.GetComponent<DrgCollider>().OnClickEvent += OnClickError;
		}
		
		// Скрываем объекты
		ClearSpawns(spawnsCurrect);
		ClearSpawns(spawnsError);
		
		// Создаем правильные объекты
		int currect = Random.Range(minCurrent, maxCurrent + 1);
		// The integer Random.Range excludes its top value, hence maxCurrent + 1 above. The count
		// is then clamped to the slot count, so a draw of 3 with 2 slots gives 2.
		currect = currect > spawnsCurrect.Count ? spawnsCurrect.Count : currect;
		List<int> current = GeneraneInts(spawnsCurrect.Count, currect);
		
		// Создаем ошибочные объекты
		List<int> error = GeneraneInts(spawnsError.Count, maxObjects - currect);
		
		ShowObjects(spawnsCurrect, current);
		ShowObjects(spawnsError, error);
		
		// Задаем правильные объекты в очка
		GetComponent<DrgScore>().ResetScore(current.Count);
	}
	
	// Скрытие объектов
	private void ClearSpawns(List<GameObject> _spawns)
	{
		for (int i = 0; i < _spawns.Count; i++) _spawns[i].SetActive(false);
	}
	
	// Создание индексов
	private List<int> GeneraneInts(int _length, int _max)
	{
		List<int> output = new List<int>();
		if (_length <= 0 || _max <= 0) return output;
		
		// Returns _max distinct indices below _length by redrawing duplicates. Clamping _max to
		// _length lets the loop finish; with _length 4 and _max 6 it returns all four indices in
		// random order.
		_max = _max > _length ? _length : _max;
		
		int i = 0;
		
		while (i < _max)
		{
			int index = Random.Range(0, _length);
			
			if (output.Contains(index)) continue;
			
			output.Add(index);
			i++;
		}
		
		return output;
	}
	
	// Отображение объектов
	private void ShowObjects(List<GameObject> _spawns, List<int> _indexes)
	{
		foreach (int i in _indexes)
		{
			_spawns[i].SetActive(true);
			_spawns[i].GetComponent<UI2DSprite>().sprite2D = prefabs[Random.Range(0, prefabs.Count)];
		}
	}
	
	// Проверка нажатия
	private void OnClickCurrent(GameObject _gameObject)
	{
		_gameObject.SetActive(false);
		
		GetComponent<DrgScore>().Down();
		
		GetComponent<DrgScore>().PlaySoundClick();
		
		// The win is checked after the decrement, so the last correct click triggers it.
		if (GetComponent<DrgScore>().score <= 0) GetComponent<DrgScore>().ShowWin();
	}
	
	private void OnClickError(GameObject _gameObject)
	{
		GetComponent<DrgScore>().ShowLoose();
	}
}
