-- Schema and demo rows of the FMS reports. Loaded at every start: it drops and recreates its tables.
-- Demo dates are relative to the load day, so the default filters of every report reach them.
set client_min_messages = warning;
drop table if exists audit_point, audit, consumption, purchase, supplier, item, employee, office, menu;

create table menu (menu_key text primary key, menu_name text not null);
create table office (office_code text primary key, office_name text not null, office_type int not null);
create table employee (employee_id uuid primary key, employee_code text not null unique, employee_name text not null,
    designation text not null, office_code text not null references office);
create table item (item_code text primary key, item_name text not null, unit text not null);
create table supplier (supplier_code text primary key, supplier_name text not null);
create table purchase (bill_no text not null, purchase_date date not null, office_code text not null references office,
    supplier_code text not null references supplier, item_code text not null references item, quantity int not null, rate numeric(12, 2) not null);
create table consumption (consumption_date date not null, office_code text not null references office,
    item_code text not null references item, quantity int not null, remarks text not null default '');
create table audit (audit_id uuid primary key, audit_type text not null, audit_date date not null,
    office_code text not null references office, employee_id uuid not null references employee, auditor text not null, remarks text not null default '');
create table audit_point (audit_id uuid not null references audit, point text not null, result text not null,
    remarks text not null default '', video_path text not null default '', image_path text not null default '');

insert into menu values ('FMS MANAGEMENT', 'FMS Management Reports');

insert into office values ('HO1', 'Head Office', 1), ('BR1', 'North Branch', 2), ('BR2', 'South Branch', 2);

insert into employee values
    ('e0000000-0000-0000-0000-000000000001', 'E001', 'Ravi Kumar', 'Supervisor', 'HO1'),
    ('e0000000-0000-0000-0000-000000000002', 'E002', 'Asha Nair', 'Housekeeper', 'BR1'),
    ('e0000000-0000-0000-0000-000000000003', 'E003', 'John Mathew', 'Technician', 'BR2'),
    ('e0000000-0000-0000-0000-000000000004', 'E004', 'Meena Das', 'Housekeeper', 'HO1');

insert into item values ('IT01', 'Printer Paper', 'Ream'), ('IT02', 'Toner', 'Pcs'), ('IT03', 'Cleaning Liquid', 'Ltr'),
    ('IT04', 'Floor Mop', 'Pcs'), ('IT05', 'Hand Towel', 'Pcs');

insert into supplier values ('SUP1', 'Alpha Traders'), ('SUP2', 'Beta Supplies');

insert into purchase values
    ('B001', current_date, 'HO1', 'SUP1', 'IT01', 100, 250),
    ('B002', current_date, 'HO1', 'SUP1', 'IT02', 20, 1500),
    ('B003', current_date, 'HO1', 'SUP2', 'IT03', 50, 80),
    ('B004', current_date, 'HO1', 'SUP2', 'IT04', 10, 120),
    ('B005', current_date - 1, 'HO1', 'SUP1', 'IT05', 200, 15),
    ('B006', current_date, 'BR1', 'SUP1', 'IT01', 60, 250),
    ('B007', current_date - 1, 'BR1', 'SUP2', 'IT02', 10, 1500),
    ('B008', current_date - 1, 'BR1', 'SUP2', 'IT03', 30, 80),
    ('B009', current_date - 1, 'BR1', 'SUP1', 'IT04', 5, 120),
    ('B010', current_date - 1, 'BR1', 'SUP1', 'IT05', 100, 15),
    ('B011', current_date, 'BR2', 'SUP2', 'IT01', 40, 250),
    ('B012', current_date - 1, 'BR2', 'SUP1', 'IT02', 8, 1500),
    ('B013', current_date, 'BR2', 'SUP2', 'IT03', 25, 80),
    ('B014', current_date - 10, 'HO1', 'SUP1', 'IT01', 50, 245),
    ('B015', current_date - 40, 'BR2', 'SUP2', 'IT04', 6, 118);

insert into consumption values
    (current_date, 'HO1', 'IT01', 30, 'Office use'),
    (current_date - 1, 'HO1', 'IT02', 5, 'Printer refill'),
    (current_date, 'HO1', 'IT03', 10, 'Floor cleaning'),
    (current_date - 1, 'HO1', 'IT05', 40, 'Washrooms'),
    (current_date, 'BR1', 'IT01', 20, 'Office use'),
    (current_date, 'BR1', 'IT03', 12, 'Floor cleaning'),
    (current_date - 1, 'BR1', 'IT05', 35, 'Washrooms'),
    (current_date - 1, 'BR2', 'IT01', 15, 'Office use'),
    (current_date, 'BR2', 'IT02', 3, 'Printer refill'),
    (current_date, 'BR2', 'IT03', 5, 'Floor cleaning'),
    (current_date - 1, 'BR2', 'IT01', 5, 'Office use'),
    (current_date - 10, 'HO1', 'IT01', 20, 'Office use'),
    (current_date - 40, 'BR1', 'IT02', 4, 'Printer refill');

-- Audits of every type: today, some days back and in the previous month (the 5th day before its end).
insert into audit values
    ('a0000000-0000-0000-0000-000000000001', 'FMS AUDIT', current_date, 'HO1', 'e0000000-0000-0000-0000-000000000001', 'Quality Team', 'Monthly round'),
    ('a0000000-0000-0000-0000-000000000002', 'FMS AUDIT', current_date - 2, 'HO1', 'e0000000-0000-0000-0000-000000000001', 'Quality Team', 'Follow-up'),
    ('a0000000-0000-0000-0000-000000000003', 'FMS AUDIT', current_date, 'BR1', 'e0000000-0000-0000-0000-000000000002', 'Quality Team', 'Monthly round'),
    ('a0000000-0000-0000-0000-000000000004', 'FMS AUDIT', date_trunc('month', current_date)::date - 5, 'BR2', 'e0000000-0000-0000-0000-000000000003', 'Quality Team', 'Monthly round'),
    ('a0000000-0000-0000-0000-000000000011', 'SUPERVISOR AUDIT', current_date, 'HO1', 'e0000000-0000-0000-0000-000000000004', 'Ravi Kumar', 'Shift check'),
    ('a0000000-0000-0000-0000-000000000012', 'SUPERVISOR AUDIT', current_date - 3, 'BR1', 'e0000000-0000-0000-0000-000000000002', 'Ravi Kumar', 'Shift check'),
    ('a0000000-0000-0000-0000-000000000013', 'SUPERVISOR AUDIT', date_trunc('month', current_date)::date - 5, 'HO1', 'e0000000-0000-0000-0000-000000000004', 'Ravi Kumar', 'Shift check'),
    ('a0000000-0000-0000-0000-000000000021', 'VIRTUAL AUDIT', current_date, 'BR2', 'e0000000-0000-0000-0000-000000000003', 'Remote Desk', 'Camera round'),
    ('a0000000-0000-0000-0000-000000000022', 'VIRTUAL AUDIT', date_trunc('month', current_date)::date - 5, 'HO1', 'e0000000-0000-0000-0000-000000000001', 'Remote Desk', 'Camera round'),
    ('a0000000-0000-0000-0000-000000000031', 'JOB SKILL AUDIT OF WORK', current_date, 'BR1', 'e0000000-0000-0000-0000-000000000002', 'Training Cell', 'Work check'),
    ('a0000000-0000-0000-0000-000000000032', 'JOB SKILL AUDIT OF WORK', current_date - 1, 'BR1', 'e0000000-0000-0000-0000-000000000002', 'Training Cell', 'Work check'),
    ('a0000000-0000-0000-0000-000000000033', 'JOB SKILL AUDIT OF WORK', date_trunc('month', current_date)::date - 5, 'BR2', 'e0000000-0000-0000-0000-000000000003', 'Training Cell', 'Work check'),
    ('a0000000-0000-0000-0000-000000000041', 'JOB SKILL AUDIT OF BEHAVIOUR', current_date, 'BR1', 'e0000000-0000-0000-0000-000000000002', 'Training Cell', 'Behaviour check'),
    ('a0000000-0000-0000-0000-000000000042', 'JOB SKILL AUDIT OF BEHAVIOUR', date_trunc('month', current_date)::date - 5, 'HO1', 'e0000000-0000-0000-0000-000000000004', 'Training Cell', 'Behaviour check');

insert into audit_point values
    ('a0000000-0000-0000-0000-000000000001', 'Floor cleanliness', 'Pass', 'Clean', '~/Uploads/fms1.mp4', '~/Uploads/fms1.jpg'),
    ('a0000000-0000-0000-0000-000000000001', 'Washroom hygiene', 'Fail', 'Refill soap', '', ''),
    ('a0000000-0000-0000-0000-000000000002', 'Washroom hygiene', 'Pass', 'Soap refilled', '', ''),
    ('a0000000-0000-0000-0000-000000000003', 'Floor cleanliness', 'Pass', 'Clean', '', '~/Uploads/fms1.jpg'),
    ('a0000000-0000-0000-0000-000000000004', 'Pantry', 'Fail', 'Sink blocked', '', ''),
    ('a0000000-0000-0000-0000-000000000011', 'Attendance', 'Pass', 'All present', '~/Uploads/sup1.mp4', '~/Uploads/sup1.jpg'),
    ('a0000000-0000-0000-0000-000000000011', 'Uniform', 'Fail', 'No badge', '', ''),
    ('a0000000-0000-0000-0000-000000000012', 'Attendance', 'Pass', 'All present', '', ''),
    ('a0000000-0000-0000-0000-000000000013', 'Uniform', 'Pass', 'Neat', '', ''),
    ('a0000000-0000-0000-0000-000000000021', 'Lobby camera', 'Pass', 'Clear view', '~/Uploads/fms1.mp4', ''),
    ('a0000000-0000-0000-0000-000000000022', 'Store camera', 'Fail', 'Lens dusty', '', ''),
    ('a0000000-0000-0000-0000-000000000031', 'Mopping method', 'Pass', 'Correct', '', ''),
    ('a0000000-0000-0000-0000-000000000032', 'Chemical dilution', 'Fail', 'Too strong', '', ''),
    ('a0000000-0000-0000-0000-000000000033', 'Tool handling', 'Pass', 'Correct', '', ''),
    ('a0000000-0000-0000-0000-000000000041', 'Courtesy', 'Pass', 'Polite', '', ''),
    ('a0000000-0000-0000-0000-000000000042', 'Punctuality', 'Fail', 'Late twice', '', '');
