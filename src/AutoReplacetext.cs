/*
 * Editor context-menu tools for the UILabel texts under this object. FindText walks the child
 * hierarchy, gives each distinct text a key and writes key/text lines to a file. It stores the
 * keys in m_mark, kept parallel to m_text, and the original texts in table so that Recoverly can
 * restore them. At runtime Awake fills the labels by looking up each key. Other menu items list
 * labels for editing in the inspector, write edited texts back, drop destroyed labels, or count
 * label texts across every UI prefab.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
public class AutoReplacetext : MonoBehaviour {

	public List<UILabel> m_text = new List<UILabel>();
	/// <summary>
	/// Parallel to m_text: entry i is the original text of label i.
	/// </summary>
	private List<string> m_content = new List<string> ();


	public enum BindStyle
	{
		OldName,CodeName,NullName,
	}

	public bool m_Clear = false;
	public BindStyle m_style = BindStyle.OldName;
	public List<string> m_mark = new List<string>();
	/// <summary>
	/// Template for one exported line; %s is replaced by the key and %t by the label text.
	/// </summary>
	private string m_str = "<Name Key=\"%s\" Value=\"%t\"/>";
	/// <summary>
	/// Acts as a lock: FindText only logs and returns while this is true, and it sets the flag back
	/// to true after each run. The flag has to be cleared by hand before every binding pass.
	/// </summary>
	public bool m_verify = true;

	[ContextMenu("绑定UI字符串")]
	void FindText()
	{
		Hashtable staticText = new Hashtable ();
		// These fixed texts map to shared keys. They are bound like the other texts but are not
		// written to the export.
		staticText.Add ("确定","AUTOMATICBTNTEXT_OK");
		staticText.Add ("完成","AUTOMATICBTNTEXT_DONE");
		staticText.Add ("取消","AUTOMATICBTNTEXT_CANCEL");
		staticText.Add ("领取","AUTOMATICBTNTEXT_LQ");
		if (m_verify) {
			Debug.Log("绑定请把m_verify设成false");
			return;
		}
		m_text.Clear ();
		m_content.Clear ();
		m_mark.Clear ();
			foreach(Transform t in transform)
			{
				GetChildren (t);
			}

		Debug.Log ("找到了"+m_text.Count+"个文本");
		string exportText = string.Empty;

		Hashtable keyByText = new Hashtable ();  
		for (int i=0; i<m_content.Count; i++) {
			Debug.Log(m_content[i]);
			// A repeated text reuses the key of its first occurrence. It is neither exported nor
			// restyled, and only its mark is added.
			if (keyByText.Contains (m_content[i])) {

					m_mark.Add ((string)keyByText[m_content[i]]);
				
				continue;
			}
			// The key is built from the object name and the list index, e.g. an object named Shop
			// at index 3 gives "ShopAUTOMATIC03".
			string txtCode =  name+"AUTOMATIC"+i.ToString("00");
			if(staticText.ContainsKey(m_content[i]))
			{
				txtCode =(string)staticText[m_content[i]]; 
			}else
			{
				exportText += (m_str.Replace("%s",txtCode).Replace("%t",m_content[i])+"\n");
			}
			if(m_style == BindStyle.OldName)
			{
				
			}else if(m_style == BindStyle.CodeName)
			{
				// CodeName shows the key itself on the label, NullName empties the label, and
				// OldName leaves the label unchanged.
				m_text[i].text = txtCode;
			}else
			{
				m_text[i].text = string.Empty;
			}
			m_mark.Add(txtCode);
			keyByText.Add(m_content[i],txtCode);
		}

		File.WriteAllText ("D://text.txt", exportText);
		// Re-locks the tool, so binding again requires clearing m_verify again.
		m_verify = true;
}


	[ContextMenu("清除该UI上所有文本")]
	void ClearAlltext()
	{
		// m_Clear has to be ticked first; otherwise the menu item does nothing.
		if(m_Clear)
		{
			GetChildrenClear (transform);	
		}
	}

	private void GetChildrenClear(Transform _transform)
	{
		UILabel item = _transform.GetComponent<UILabel>();
		if(item != null &&item.text.Length>0)
		{
			item.text = string.Empty;
		}
		if(_transform.childCount > 0)
		{
			foreach(Transform t in _transform)
			{
				GetChildrenClear(t);
			}
		}
	}

	private void GetChildren(Transform _transform)
	{
		UILabel item = _transform.GetComponent<UILabel> ();
		if (item != null) {
			// Labels already listed in m_label are skipped, and so are empty labels. A skipped
			// label that is already in m_text is removed from it together with its text, keeping
			// both lists aligned.
			if(item.text.Length>0&&!m_label.Contains(item))
			{
				m_text.Add (item);
				m_content.Add (item.text);
				// Keeps the original text for Recoverly. Hashtable.Add throws when the label is
				// already recorded, so each label can be recorded only once until Recoverly clears
				// the table.
				table.Add(item,item.text);
			}else if (m_text.Contains(item)) {
				for(int i=0;i<m_text.Count;i++)
				{
					if(item.Equals(m_text[i]))
					{
						m_text.RemoveAt(i);
						m_content.RemoveAt(i);
						break;
					}
				}
			}
		}


		if (_transform.childCount > 0) {
			foreach(Transform t1 in _transform)
			{
				GetChildren(t1);
			}
		}
	}
	private void Awake()
	{
		// Labels are filled only when every label has a key. Under NullName, only labels that are
		// currently empty get the looked-up string.
		if(m_text.Count==m_mark.Count)
		{
			for(int i=0;i<m_text.Count;i++)
			{
				if(m_style == BindStyle.NullName)
				{
					if(m_text[i].text.Length == 0)
					{
						m_text[i].text = UILogicHelper.m_delegateGetUIStringById(m_mark[i]);
					}
				}else
				{
					m_text[i].text = UILogicHelper.m_delegateGetUIStringById(m_mark[i]);
				}
			}
		}
	}
	[ContextMenu("刷新数据")]
	public  void Reflash()
	{
		for(int i=0;i<m_text.Count;i++)
		{
			// Drops destroyed labels together with their keys. The i-- makes the loop re-check the
			// entry that moved into slot i.
			if(m_text[i]==null)
			{
				m_mark.RemoveAt(i);
				m_text.RemoveAt(i);
				i--;
			}
		}
	}

	void Start () {
	
	}
	[ContextMenu("查找所有ui中的文字")]
	public void findallprefab()
	{
		alltext = new Hashtable ();
		index = 0;
		// Every file under this folder is scanned recursively, and only paths ending in "prefab"
		// that do not contain "atlas" are used.
		string folder = Application.dataPath + "/Resource/prefab/ui/";
		string[] path = Directory.GetFiles(folder, "*", SearchOption.AllDirectories);
		foreach(string p in path)
		{
		   // Dropping all but the last six characters of dataPath leaves a lowercased path that
		   // begins at the Assets folder, the form that LoadAssetAtPath takes.
		   string s = p.Replace('\\', '/').Substring(Application.dataPath.Length -6).ToLower();
			if(p.EndsWith("prefab")&&!s.Contains("atlas"))
			{
				GameObject go = Resources.LoadAssetAtPath(s,typeof(GameObject)) as GameObject;
				prefabname = go.name;
				foreach(Transform t in go.transform)
				{
					GetChildren1(t);
				}
				
			}
		}
		foreach(DictionaryEntry dic in alltext)
		{
			Debug.Log(dic.Key+"       "+dic.Value);
		}
		Debug.Log("一共有"+index+"个中文文本");
	}
	private int index;
	/// <summary>
	/// Maps each label text to the number of labels that show it. index counts every non-empty
	/// label, duplicates included.
	/// </summary>
	private Hashtable alltext;
	private void GetChildren1(Transform _transform)
	{
		UILabel item = _transform.GetComponent<UILabel> ();
		if (item != null) {
			if(item.text.Length>0)
			{
				index++;
				Debug.Log(prefabname+"   ---------------    "+item.text);
				if(!alltext.Contains(item.text))
				{
					alltext.Add(item.text,1);
				}else
				{
					int count = (int)alltext[item.text];
					alltext[item.text] = ++count;
				}
			}
		}
		
		if (_transform.childCount > 0) {
			foreach(Transform t1 in _transform)
			{
				GetChildren1(t1);
			}
		}
	}
	private string prefabname = string.Empty;

	[ContextMenu("还原UI文字")]
	public void Recoverly()
	{
		m_text.Clear();
		m_content.Clear();
		m_mark.Clear();
		// Puts back the text each label had when FindText first recorded it, then empties the
		// record.
		foreach(DictionaryEntry dic in table)
		{
			UILabel label = (UILabel)dic.Key;
			label.text = dic.Value.ToString();
		}
		table.Clear();
	}
	public List<UILabel> m_label = new List<UILabel>();
	public List<string> m_ShowStr = new List<string>();
	public Hashtable table = new Hashtable();

	private void GetChildren2(Transform _transform)
	{
		UILabel item = _transform.GetComponent<UILabel> ();
		if (item != null) {
			if(item.text.Length>0)
			{
				m_label.Add(item);
				m_ShowStr.Add(item.text);
			}
		}
		
		if (_transform.childCount > 0) {
			foreach(Transform t1 in _transform)
			{
				GetChildren2(t1);
			}
		}
	}
	[ContextMenu("罗列UI上的文字，可进行删除操作重复或其他绑定UIlabel")]
	public void FIndUITEXT()
	{
		m_label.Clear ();
		m_ShowStr.Clear ();
		foreach(Transform t in transform)
		{
			GetChildren2 (t);
		}
		
		Debug.Log ("找到了" + m_label.Count + "个文本");
	}
	[ContextMenu("同步UI上的文字")]
	public void TB()
	{
		// Writes the inspector-edited texts back only when both lists are non-empty and the same
		// length. Index i of m_ShowStr goes to label i.
		if(m_label.Count == m_ShowStr.Count && m_label.Count > 0)
		{
		    for (int i=0;i<m_label.Count;i++)
			{
				m_label[i].text =m_ShowStr[i];
		    }
	    }
    }
}
