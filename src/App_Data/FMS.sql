-- FMS tables and sample rows (SQLite, in place of the program's database server); `make` builds FMS.db from it.
CREATE TABLE Office (OfficeID INTEGER PRIMARY KEY, OfficeName TEXT, IsHeadOffice BIT);
INSERT INTO Office VALUES (1, 'Head Office', 1), (2, 'North Branch', 0), (3, 'South Branch', 0);

CREATE TABLE Employee (EmployeeID INTEGER PRIMARY KEY, EmployeeCode TEXT, EmployeeName TEXT, Password TEXT, OfficeID INTEGER, RoleID INTEGER);
INSERT INTO Employee VALUES
  (1, 'E001', 'Super User', 'super1', 1, NULL),
  (2, 'E002', 'Asha Rao', 'asha1', 1, 1),
  (3, 'E003', 'Ravi Kumar', 'ravi1', 2, 2),
  (4, 'E004', 'Meena Iyer', 'meena1', 3, 3);

CREATE TABLE RoleWiseTag (RoleID INTEGER PRIMARY KEY, PendingPI BIT, PendingPO BIT, ItemMinimumLevel BIT, VOC BIT, FMSAudit BIT,
  SupervisorAudit BIT, VirtualAudit BIT, SupervisorAuditChart BIT, JobSkillAuditChart BIT);
INSERT INTO RoleWiseTag VALUES (1, 1, 1, 1, 1, 1, 1, 1, 1, 1), (2, 0, 1, 0, 1, 0, 1, 0, 1, 0);

CREATE TABLE FMS_PurchaseIndent (PurchaseIndentID INTEGER PRIMARY KEY, OfficeID INTEGER, IsApproved BIT, IsPOCreated BIT);
INSERT INTO FMS_PurchaseIndent VALUES (1, 1, 0, 0), (2, 1, 0, 0), (3, 1, 1, 0), (4, 1, 1, 1), (5, 2, 1, 1);

CREATE TABLE FMS_Item (ItemID INTEGER PRIMARY KEY, OfficeID INTEGER, ItemName TEXT, Stock INTEGER, MinimumLevel INTEGER);
INSERT INTO FMS_Item VALUES (1, 1, 'Floor Cleaner', 3, 5), (2, 1, 'Mop', 10, 4), (3, 1, 'Tube Light', 2, 2), (4, 2, 'Broom', 8, 3);

CREATE TABLE FMS_VOC (VOCID INTEGER PRIMARY KEY, OfficeID INTEGER, IsClosed BIT);
INSERT INTO FMS_VOC VALUES (1, 1, 0), (2, 1, 0), (3, 1, 1), (4, 2, 0);

CREATE TABLE FMS_Audit (AuditID INTEGER PRIMARY KEY, OfficeID INTEGER, AuditType TEXT, IsCompleted BIT);
INSERT INTO FMS_Audit VALUES (1, 1, 'FMS', 0), (2, 1, 'SUPERVISOR', 0), (3, 1, 'SUPERVISOR', 1), (4, 1, 'VIRTUAL', 0),
  (5, 2, 'SUPERVISOR', 1), (6, 2, 'FMS', 1), (7, 3, 'SUPERVISOR', 0);

CREATE TABLE FMS_JobSkillAudit (JobSkillAuditID INTEGER PRIMARY KEY, OfficeID INTEGER, Category TEXT, Rating REAL);
INSERT INTO FMS_JobSkillAudit VALUES (1, 1, 'Cleaning', 4), (2, 1, 'Cleaning', 3), (3, 1, 'Electrical', 5),
  (4, 2, 'Cleaning', 2), (5, 2, 'Plumbing', 3.5), (6, 3, 'Electrical', 4);

CREATE TABLE FMS_Library (LibraryID INTEGER PRIMARY KEY, DocumentType TEXT, Title TEXT, DocumentFile TEXT);
INSERT INTO FMS_Library VALUES
  (1, 'TEXT', 'Housekeeping Handbook', '~/Library/Handbook.txt'),
  (2, 'TEXT', 'Fire Safety Rules', '~/Library/FireSafety.txt'),
  (3, 'TEXT', 'Pantry Checklist', '~/Library/Pantry.txt'),
  (4, 'TEXT', 'Waste Disposal Guide', '~/Library/Waste.txt'),
  (5, 'TEXT', 'Visitor Policy', '~/Library/Visitors.txt'),
  (6, 'TEXT', 'Pest Control Schedule', '~/Library/PestControl.txt'),
  (7, 'VIDEO', 'Induction Video', '~/Library/Induction.mp4'),
  (8, 'VIDEO', 'Machine Cleaning', '~/Library/MachineCleaning.avi');

CREATE TABLE FMS_FMSRequest (FMSRequestID INTEGER PRIMARY KEY, OfficeID INTEGER, RequestDate DATETIME, Request TEXT, IsUpdated BIT);
INSERT INTO FMS_FMSRequest VALUES
  (1, 1, '2026-12-01', 'Replace lobby lights', 0),
  (2, 2, '2026-12-02', 'Fix pantry tap', 0),
  (3, 3, '2026-12-03', 'Extra cleaning staff for audit', 0),
  (4, 1, '2026-12-04', 'Repaint parking lines', 0),
  (5, 2, '2026-12-05', 'Service the lift', 0),
  (6, 3, '2026-12-06', 'New dustbins for floor 2', 0),
  (7, 1, '2026-11-30', 'Clean the water tank', 1);
