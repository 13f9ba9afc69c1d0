/*
 * Fades a ragdoll out: two seconds after it is enabled, its renderers get fresh material copies,
 * and then FixedUpdate lowers their alpha.
 */
using UnityEngine;

public class RagdollDisappearnce : MonoBehaviour {

public SkinnedMeshRenderer[] meshRenderes;
public Material[] materilasList;
bool enableDisappearnce;
Material[] MeshMaterialsList;
float alpha = 1f;

float speed = 0.35f;
void OnEnable () {
// Reset so a re-enabled ragdoll starts fully opaque and waits again before fading.
alpha = 1f;
enableDisappearnce = false;

Invoke("activate",2);
}
void activate () {
for (int i=0 ; i<meshRenderes.Length; i++) {
// Only the first materilasList.Length slots are replaced, so each renderer needs at least that
// many materials; the copies let each ragdoll fade on its own.
MeshMaterialsList = meshRenderes[i].materials;
for (int j=0; j<materilasList.Length ; j++) {
Material Mat = Instantiate(materilasList[j]) as Material;
MeshMaterialsList[j] =  Mat; 
MeshMaterialsList[j].color = new Color(MeshMaterialsList[j].color.r, MeshMaterialsList[j].color.g,MeshMaterialsList[j].color.b, alpha);
}
meshRenderes[i].materials = MeshMaterialsList;
}
enableDisappearnce= true;
}


void FixedUpdate () {
if(enableDisappearnce){
// With a speed of 0.35, alpha falls from 1 to 0 in about 2.9 seconds.
alpha -= speed * Time.deltaTime; 
for (int i=0; i<meshRenderes.Length; i++) {
MeshMaterialsList = meshRenderes[i].materials;
for (int j=0; j<MeshMaterialsList.Length; j++) {
MeshMaterialsList[j].color = new Color(MeshMaterialsList[j].color.r, MeshMaterialsList[j].color.g,MeshMaterialsList[j].color.b, alpha); 
}
}
}
}

}
