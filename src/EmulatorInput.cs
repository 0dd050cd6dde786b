/// <summary>
/// Holds one shared set of input values: JSON strings for initialization, tactics and formation,
/// with changed flags for tactics and formation, plus shot parameters and manual-operation
/// settings. Each value sits in its own volatile field behind a plain getter and setter, so a write
/// on one thread is visible to later reads on another. Related fields, such as the shot
/// coordinates, are still written one at a time and not as a unit. GetInstance hands out the shared
/// object and creates it when first needed.
/// </summary>
public class EmulatorInput{

  private static EmulatorInput instance=null;

  private volatile string InitializerJson;
  private volatile string tacticsJson;
  private volatile bool isTacticsChanged;
  private volatile string formationJson;
  private volatile bool isFormationChanged;
  private volatile float shootTargetPositionX;
  private volatile float shootTargetPositionY;
  private volatile float shootTargetPositionHeight;
  private volatile float shootControlPointX;
  private volatile float shootControlPointY;
  private volatile float flyDuration;
  private volatile bool isShootHigh;
  private volatile bool isTouchShoot;
  private volatile ActionLayer.ManualOperateType manualOperateType;
  private volatile int  manualOperateDirectionIndex;
  private volatile int manualOperateTargetOnfieldId;

  public EmulatorInput(){
  }

  public static EmulatorInput GetInstance(){
    // Creates the object on the first call that finds none stored; later calls return that same
    // object.
    if(instance == null){
      instance = new EmulatorInput();
    }
    return instance;
  }

  //設定値取得系処理
  [Wrap]
  public void SetInitializerJson(string s){
    // Stores the string as given, with no parsing or checks. A null is kept and later returned by
    // GetInitializerJson.
    InitializerJson= s;
  }
  [Wrap]
  public string GetInitializerJson(){
    return InitializerJson;
  }
  //-------------戦術--------------
  [Wrap]
  public string GetTacticsJson(){ 
    return tacticsJson; 
  }

  [Wrap]
  public void SetTacticsJson(string s ){ 
    // Writing new tactics does not touch isTacticsChanged; that flag changes only through
    // SetIsTacticsChanged.
    tacticsJson = s; 
  }

  [Wrap]
  public bool GetIsTacticsChanged(){
    return isTacticsChanged;
  }

  [Wrap]
  public void SetIsTacticsChanged(bool isTacticsChanged){
    this.isTacticsChanged = isTacticsChanged;
  }
    
  //-------------フォーメーション--------------
  [Wrap]
  public string GetFormatonJson(){ 
    return formationJson;
  }   

  [Wrap]
  public void SetFormationJson(string s ){ 
    // Writing new formation data does not touch isFormationChanged; that flag changes only through
    // SetIsFormationChanged.
    formationJson = s; 
  } 

  [Wrap]
  public bool GetIsFormationChanged(){
    return isFormationChanged;
  }

  [Wrap]
  public void SetIsFormationChanged(bool isFormationChanged){
    this.isFormationChanged = isFormationChanged;
  }
  //-------------シュート--------------
  [Wrap]
  public float GetShootTargetPositionX(){
    return shootTargetPositionX;
  }

  [Wrap]
  public void SetShootTargetPositionX(float f){
    // Each shot setter writes a single field, so a full target is set by calling the X, Y and
    // Height setters in turn.
    shootTargetPositionX = f;
  }

  [Wrap]
  public float GetShootTargetPositionY(){
    return shootTargetPositionY;
  }

  [Wrap]
  public void SetShootTargetPositionY(float f){
    shootTargetPositionY = f;
  }
  [Wrap]
  public float GetShootTargetPositionHeight(){
    return shootTargetPositionHeight;
  }

  [Wrap]
  public void SetShootTargetPositionHeight(float f){
    shootTargetPositionHeight = f;
  }

  [Wrap]
  public float GetShootControlPointX(){
    return shootControlPointX;
  }

  [Wrap]
  public void SetShootControlPointX(float f){
    shootControlPointX = f;
  }

  [Wrap]
  public float GetShootControlPointY(){
    return shootControlPointY;
  }

  [Wrap]
  public void SetShootControlPointY(float f){
    shootControlPointY = f;
  }

  [Wrap]
  public float GetFlyDuration(){
    return flyDuration;
  }

  [Wrap]
  public void SetFlyDuration(float f){
    flyDuration = f;
  }

  [Wrap]
  public bool GetIsShootHigh(){
    return isShootHigh;
  }

  [Wrap]
  public void SetIsShootHigh(bool b){
    isShootHigh = b;
  }

  [Wrap]
  public bool GetIsTouchShoot(){
    return isTouchShoot;
  }

  [Wrap]
  public void SetIsTouchShoot(bool b){
    isTouchShoot = b;
  }
  //-------------手動操作--------------
  [Wrap]
  public ActionLayer.ManualOperateType GetManualOperateType(){
    return manualOperateType;
  }

  [Wrap]
  public void SetManualOperateType(ActionLayer.ManualOperateType t){
    manualOperateType = t;
  }

  [Wrap]
  public int GetManualOperateDirectionIndex(){
    return manualOperateDirectionIndex;
  }

  [Wrap]
  public void SetManualOperateDirectionIndex(int i){
    manualOperateDirectionIndex = i;
  }

  [Wrap]
  public int GetManualOperateTargetOnfieldId(){
    return manualOperateTargetOnfieldId;
  }

  [Wrap]
  public void SetManualOperateTargetOnfieldId(int i){
    manualOperateTargetOnfieldId = i;
  }

  public int GetManualOperateTypeValue(){
    // Casts the stored enum to int, so the result is the member's numeric value rather than its
    // name.
    return (int)manualOperateType;
  }

  public void ClearManualOperateType(){
    // Resets only the operation type; the direction index and target id keep their last values.
    manualOperateType = ActionLayer.ManualOperateType.Invalid;
  }
}
