using UnityEngine;
using System.IO;

public class file_function : MonoBehaviour {
	//initialisation chemin
	public string read_all_file(string filename){
		// Paths are relative to persistentDataPath; a missing file makes StreamReader throw.
		string filePath = Application.persistentDataPath + "/" + filename;
			TextReader tr = new StreamReader(filePath);
			string str_read = tr.ReadToEnd();
			Debug.Log(str_read);
			// Not closed if reading throws.
			tr.Close();
		return str_read;
	}
	//initisalisation chemin
	public void read_one_ligne(string filename){
		string filePath = Application.persistentDataPath + "/" + filename;
		// Only logs the lines; nothing is returned.
		TextReader tr = new StreamReader(filePath);
		string line;
		//tant que la fonction de lecture return pas Null (eq eof) on repeat jusqu'a plus de lecture
		while ((line = tr.ReadLine()) != null)
		{
			Debug.Log(line);
		}
		tr.Close();
	}

	//ecrit a la fin du document(compte)
	public void write_end_file(string filename){
		string filePath = Application.persistentDataPath + "/" + filename;
		// AppendText creates the file if absent and writes at its end.
		TextWriter tw = File.AppendText(filePath);
		tw.Write("j ecris a la fun");
		tw.Write("\n");
		tw.Close();
	}

}
